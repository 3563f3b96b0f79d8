using System.Windows.Forms;

namespace bc
{
    partial class RecenterForm_t
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextBox mPositionText;
        private CollapsibleControl_t mCollapsableControl;
        private GroupBox mGridGroupBox;
        private RadioButton mGlobalGridRadio;
        private Button mEditButton;
        private RadioButton mLocalGridRadio;
        private ComboBox mGridComboBox;
        private Button mRecenterButton;
        private Button mCreateWaypointButton;
        private ToolTip mToolTip;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var theResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(RecenterForm_t));
            mPositionText = new TextBox();
            mGridGroupBox = new GroupBox();
            mGlobalGridRadio = new RadioButton();
            mEditButton = new Button();
            mLocalGridRadio = new RadioButton();
            mGridComboBox = new ComboBox();
            mCollapsableControl = new CollapsibleControl_t();
            mCreateWaypointButton = new Button();
            mRecenterButton = new Button();
            mToolTip = new ToolTip(components);
            TableLayoutPanel theMainTableLayoutPanel;
            TableLayoutPanel gridOptionsTableLayout;
            FlowLayoutPanel theGlobalGridFlowLayoutPanel;
            FlowLayoutPanel theFlowLayoutButtonPanel;
            var label1 = new Label();
            FlowLayoutPanel theFlowLayoutPanel = new FlowLayoutPanel();
            gridOptionsTableLayout = new TableLayoutPanel();
            theGlobalGridFlowLayoutPanel = new FlowLayoutPanel();
            theFlowLayoutButtonPanel = new FlowLayoutPanel();
            theMainTableLayoutPanel = new TableLayoutPanel();
            theMainTableLayoutPanel.SuspendLayout();
            theFlowLayoutPanel.SuspendLayout();
            mGridGroupBox.SuspendLayout();
            gridOptionsTableLayout.SuspendLayout();
            theGlobalGridFlowLayoutPanel.SuspendLayout();
            theFlowLayoutButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainTableLayoutPanel
            // 
            theResourceManager.ApplyResources(theMainTableLayoutPanel, "theMainTableLayoutPanel");
            theMainTableLayoutPanel.Controls.Add(theFlowLayoutPanel, 0, 0);
            theMainTableLayoutPanel.Controls.Add(mGridGroupBox, 0, 2);
            theMainTableLayoutPanel.Controls.Add(mCollapsableControl, 0, 1);
            theMainTableLayoutPanel.Controls.Add(theFlowLayoutButtonPanel, 0, 3);
            theMainTableLayoutPanel.Name = "theMainTableLayoutPanel";
            // 
            // theFlowLayoutPanel
            // 
            theResourceManager.ApplyResources(theFlowLayoutPanel, "theFlowLayoutPanel");
            theFlowLayoutPanel.Controls.Add(label1);
            theFlowLayoutPanel.Controls.Add(mPositionText);
            theFlowLayoutPanel.Name = "theFlowLayoutPanel";
            // 
            // label1
            // 
            theResourceManager.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // mPositionText
            // 
            theResourceManager.ApplyResources(mPositionText, "mPositionText");
            mPositionText.CausesValidation = false;
            mPositionText.Name = "mPositionText";
            // 
            // mGridGroupBox
            // 
            theResourceManager.ApplyResources(mGridGroupBox, "mGridGroupBox");
            theMainTableLayoutPanel.SetColumnSpan(mGridGroupBox, 2);
            mGridGroupBox.Controls.Add(gridOptionsTableLayout);
            mGridGroupBox.Name = "mGridGroupBox";
            mGridGroupBox.TabStop = false;
            // 
            // gridOptionsTableLayout
            // 
            theResourceManager.ApplyResources(gridOptionsTableLayout, "gridOptionsTableLayout");
            gridOptionsTableLayout.Controls.Add(theGlobalGridFlowLayoutPanel, 0, 0);
            gridOptionsTableLayout.Controls.Add(mLocalGridRadio, 0, 1);
            gridOptionsTableLayout.Controls.Add(mGridComboBox, 1, 1);
            gridOptionsTableLayout.Name = "gridOptionsTableLayout";
            // 
            // theGlobalGridFlowLayoutPanel
            // 
            theResourceManager.ApplyResources(theGlobalGridFlowLayoutPanel, "theGlobalGridFlowLayoutPanel");
            gridOptionsTableLayout.SetColumnSpan(theGlobalGridFlowLayoutPanel, 2);
            theGlobalGridFlowLayoutPanel.Controls.Add(mGlobalGridRadio);
            theGlobalGridFlowLayoutPanel.Controls.Add(mEditButton);
            theGlobalGridFlowLayoutPanel.Name = "theGlobalGridFlowLayoutPanel";
            // 
            // mGlobalGridRadio
            // 
            theResourceManager.ApplyResources(mGlobalGridRadio, "mGlobalGridRadio");
            mGlobalGridRadio.Checked = true;
            mGlobalGridRadio.Name = "mGlobalGridRadio";
            mGlobalGridRadio.TabStop = true;
            mGlobalGridRadio.UseVisualStyleBackColor = true;
            mGlobalGridRadio.Click += new System.EventHandler(HandleUseGlobalGridSettings);
            // 
            // mEditButton
            // 
            theResourceManager.ApplyResources(mEditButton, "mEditButton");
            mEditButton.Name = "mEditButton";
            mEditButton.UseVisualStyleBackColor = true;
            mEditButton.Click += new System.EventHandler(HandleEditButtonClick);
            // 
            // mLocalGridRadio
            // 
            theResourceManager.ApplyResources(mLocalGridRadio, "mLocalGridRadio");
            mLocalGridRadio.Name = "mLocalGridRadio";
            mLocalGridRadio.TabStop = true;
            mLocalGridRadio.UseVisualStyleBackColor = true;
            mLocalGridRadio.Click += new System.EventHandler(HandleUseLocalGridSettings);
            // 
            // mGridComboBox
            // 
            theResourceManager.ApplyResources(mGridComboBox, "mGridComboBox");
            mGridComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            mGridComboBox.FormattingEnabled = true;
            mGridComboBox.Name = "mGridComboBox";
            // 
            // mCollapsableControl
            // 
            theResourceManager.ApplyResources(mCollapsableControl, "mCollapsableControl");
            theMainTableLayoutPanel.SetColumnSpan(mCollapsableControl, 2);
            mCollapsableControl.Name = "mCollapsableControl";
            mCollapsableControl.UseVisualStyleBackColor = true;
            mCollapsableControl.CheckedChanged += new System.EventHandler(HandleGridOptionsClicked);
            // 
            // theFlowLayoutButtonPanel
            // 
            theResourceManager.ApplyResources(theFlowLayoutButtonPanel, "theFlowLayoutButtonPanel");
            theMainTableLayoutPanel.SetColumnSpan(theFlowLayoutButtonPanel, 2);
            theFlowLayoutButtonPanel.Controls.Add(mCreateWaypointButton);
            theFlowLayoutButtonPanel.Controls.Add(mRecenterButton);
            theFlowLayoutButtonPanel.Name = "theFlowLayoutButtonPanel";
            // 
            // mCreateWaypointButton
            // 
            theResourceManager.ApplyResources(mCreateWaypointButton, "mCreateWaypointButton");
            mCreateWaypointButton.Name = "mCreateWaypointButton";
            mToolTip.SetToolTip(mCreateWaypointButton, theResourceManager.GetString("mCreateWaypointButton.ToolTip"));
            mCreateWaypointButton.Click += new System.EventHandler(HandleCreateWaypointClick);
            // 
            // mRecenterButton
            // 
            theResourceManager.ApplyResources(mRecenterButton, "mRecenterButton");
            mRecenterButton.DialogResult = DialogResult.OK;
            mRecenterButton.Name = "mRecenterButton";
            mToolTip.SetToolTip(mRecenterButton, theResourceManager.GetString("mRecenterButton.ToolTip"));
            mRecenterButton.Click += new System.EventHandler(HandleRecenterClick);
            // 
            // RecenterForm_t
            // 
            this.AcceptButton = mRecenterButton;
            theResourceManager.ApplyResources(this, "$this");
            this.CausesValidation = false;
            this.Controls.Add(theMainTableLayoutPanel);
            this.Name = "RecenterForm_t";
            this.VisibleChanged += new System.EventHandler(HandleVisibleChanged);
            this.FormClosing += new FormClosingEventHandler(HandleFormClosing);
            theMainTableLayoutPanel.ResumeLayout(false);
            theMainTableLayoutPanel.PerformLayout();
            theFlowLayoutPanel.ResumeLayout(false);
            theFlowLayoutPanel.PerformLayout();
            mGridGroupBox.ResumeLayout(false);
            mGridGroupBox.PerformLayout();
            gridOptionsTableLayout.ResumeLayout(false);
            gridOptionsTableLayout.PerformLayout();
            theGlobalGridFlowLayoutPanel.ResumeLayout(false);
            theGlobalGridFlowLayoutPanel.PerformLayout();
            theFlowLayoutButtonPanel.ResumeLayout(false);
            theFlowLayoutButtonPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
