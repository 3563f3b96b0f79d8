/*
 * Defines an update prompt form whose labels show the current version, the update version and the
 * update size, with texts and layout applied from resources. The Update button closes the form
 * with OK and the Cancel button with Cancel. They are also the form's accept and cancel buttons,
 * so they answer to Enter and Escape.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc 
{
	/// <summary>
	/// Summary description for SimpleDeviceUpdateDialog_t.
	/// </summary>
	class SimpleDeviceUpdateDialog_t : BaseAppForm_t
	{
		private System.ComponentModel.Container components = null;
    private Label mUpdateAvailableLabel;
    private Label mCurrentVersionLabel;
    private Label mUpdateVersionLabel;
    private Label mUpdateSizeLabel;
    private Button mUpdateButton;
    private Button mCancelButton;
    private TableLayoutPanel mMainLayout;

    #region Windows Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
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
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleDeviceUpdateDialog_t));
      System.Windows.Forms.FlowLayoutPanel theFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
      this.mCancelButton = new System.Windows.Forms.Button();
      this.mUpdateButton = new System.Windows.Forms.Button();
      System.Windows.Forms.GroupBox theUpdateInfoGroupBox = new System.Windows.Forms.GroupBox();
      this.mUpdateAvailableLabel = new System.Windows.Forms.Label();
      System.Windows.Forms.TableLayoutPanel theInnerLayout = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.GroupBox theGroupBox = new System.Windows.Forms.GroupBox();
      System.Windows.Forms.TableLayoutPanel theUpdateInfoTable = new System.Windows.Forms.TableLayoutPanel();
      System.Windows.Forms.Label theUpdateVersionLabel = new System.Windows.Forms.Label();
      this.mUpdateVersionLabel = new System.Windows.Forms.Label();
      System.Windows.Forms.Label theUpdateSizeLabel = new System.Windows.Forms.Label();
      this.mUpdateSizeLabel = new System.Windows.Forms.Label();
      System.Windows.Forms.Label theCurrentVersionLabel = new System.Windows.Forms.Label();
      this.mCurrentVersionLabel = new System.Windows.Forms.Label();
      this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
      theFlowLayoutPanel.SuspendLayout();
      theInnerLayout.SuspendLayout();
      theGroupBox.SuspendLayout();
      theUpdateInfoTable.SuspendLayout();
      this.mMainLayout.SuspendLayout();
      this.SuspendLayout();
      // 
      // theFlowLayoutPanel
      // 
      resources.ApplyResources(theFlowLayoutPanel, "theFlowLayoutPanel");
      theFlowLayoutPanel.Controls.Add(this.mCancelButton);
      theFlowLayoutPanel.Controls.Add(this.mUpdateButton);
      theFlowLayoutPanel.Name = "theFlowLayoutPanel";
      // 
      // mCancelButton
      // 
      resources.ApplyResources(this.mCancelButton, "mCancelButton");
      this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mCancelButton.Name = "mCancelButton";
      this.mCancelButton.UseVisualStyleBackColor = true;
      // 
      // mUpdateButton
      // 
      resources.ApplyResources(this.mUpdateButton, "mUpdateButton");
      this.mUpdateButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mUpdateButton.Name = "mUpdateButton";
      this.mUpdateButton.UseVisualStyleBackColor = true;
      // 
      // theUpdateInfoGroupBox
      // 
      resources.ApplyResources(theUpdateInfoGroupBox, "theUpdateInfoGroupBox");
      theUpdateInfoGroupBox.Name = "theUpdateInfoGroupBox";
      theUpdateInfoGroupBox.TabStop = false;
      // 
      // mUpdateAvailableLabel
      // 
      resources.ApplyResources(this.mUpdateAvailableLabel, "mUpdateAvailableLabel");
      this.mUpdateAvailableLabel.Name = "mUpdateAvailableLabel";
      // 
      // theInnerLayout
      // 
      resources.ApplyResources(theInnerLayout, "mInnerLayout");
      theInnerLayout.Controls.Add(this.mUpdateAvailableLabel, 0, 0);
      theInnerLayout.Controls.Add(theGroupBox, 0, 1);
      theInnerLayout.Name = "mInnerLayout";
      // 
      // theGroupBox
      // 
      resources.ApplyResources(theGroupBox, "theGroupBox");
      theGroupBox.Controls.Add(theUpdateInfoTable);
      theGroupBox.Name = "theGroupBox";
      theGroupBox.TabStop = false;
      // 
      // theUpdateInfoTable
      // 
      resources.ApplyResources(theUpdateInfoTable, "theUpdateInfoTable");
      theUpdateInfoTable.Controls.Add(theUpdateVersionLabel, 1, 1);
      theUpdateInfoTable.Controls.Add(this.mUpdateVersionLabel, 2, 1);
      theUpdateInfoTable.Controls.Add(theUpdateSizeLabel, 1, 2);
      theUpdateInfoTable.Controls.Add(this.mUpdateSizeLabel, 2, 2);
      theUpdateInfoTable.Controls.Add(theCurrentVersionLabel, 1, 0);
      theUpdateInfoTable.Controls.Add(this.mCurrentVersionLabel, 2, 0);
      theUpdateInfoTable.Name = "theUpdateInfoTable";
      // 
      // theUpdateVersionLabel
      // 
      resources.ApplyResources(theUpdateVersionLabel, "theUpdateVersionLabel");
      theUpdateVersionLabel.Name = "theUpdateVersionLabel";
      // 
      // mUpdateVersionLabel
      // 
      resources.ApplyResources(this.mUpdateVersionLabel, "mUpdateVersionLabel");
      this.mUpdateVersionLabel.Name = "mUpdateVersionLabel";
      // 
      // theUpdateSizeLabel
      // 
      resources.ApplyResources(theUpdateSizeLabel, "theUpdateSizeLabel");
      theUpdateSizeLabel.Name = "theUpdateSizeLabel";
      // 
      // mUpdateSizeLabel
      // 
      resources.ApplyResources(this.mUpdateSizeLabel, "mUpdateSizeLabel");
      this.mUpdateSizeLabel.Name = "mUpdateSizeLabel";
      // 
      // theCurrentVersionLabel
      // 
      resources.ApplyResources(theCurrentVersionLabel, "theCurrentVersionLabel");
      theCurrentVersionLabel.Name = "theCurrentVersionLabel";
      // 
      // mCurrentVersionLabel
      // 
      resources.ApplyResources(this.mCurrentVersionLabel, "mCurrentVersionLabel");
      this.mCurrentVersionLabel.Name = "mCurrentVersionLabel";
      // 
      // mMainLayout
      // 
      resources.ApplyResources(this.mMainLayout, "mMainLayout");
      this.mMainLayout.Controls.Add(theInnerLayout, 0, 0);
      this.mMainLayout.Controls.Add(theFlowLayoutPanel, 0, 1);
      this.mMainLayout.Name = "mMainLayout";
      // 
      // SimpleDeviceUpdateDialog_t
      // 
      this.AcceptButton = this.mUpdateButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mCancelButton;
      this.Controls.Add(this.mMainLayout);
      this.Name = "SimpleDeviceUpdateDialog_t";
      theFlowLayoutPanel.ResumeLayout(false);
      theFlowLayoutPanel.PerformLayout();
      theInnerLayout.ResumeLayout(false);
      theInnerLayout.PerformLayout();
      theGroupBox.ResumeLayout(false);
      theGroupBox.PerformLayout();
      theUpdateInfoTable.ResumeLayout(false);
      theUpdateInfoTable.PerformLayout();
      this.mMainLayout.ResumeLayout(false);
      this.mMainLayout.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

		}
    #endregion
  }//End: SimpleDeviceUpdateDialog_t
}
