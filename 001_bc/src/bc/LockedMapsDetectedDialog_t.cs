/*
 * Shows a dialog with an explanation and a list of maps. Unlock is the accept button and returns
 * OK; Skip is the cancel button and returns Cancel. InitializeComponent builds the controls, and
 * the texts and layout come from the type's resources.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace bc
{
    class LockedMapsDetectedDialog_t : BaseAppForm_t
    {
        private IContainer components;
        private Button mSkip;
        private Button mUnlock;
        private Label mExplanation;
        private ListBox mMapList;
        private ToolTip mToolTip;

        /// <summary>
        /// components owns the tooltip, so disposing it releases the tooltip with the dialog.
        /// </summary>
        private void DisposeComponents()
        {
            if (components != null)
                components.Dispose();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    DisposeComponents();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }

            base.Dispose(false);
        }

        private void InitializeComponent()
        {
            components  = new Container();
            TableLayoutPanel theMainLayout = new TableLayoutPanel();
            TableLayoutPanel theButtonLayout = new TableLayoutPanel();
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(LockedMapsDetectedDialog_t));
            mUnlock = new Button();
            mSkip = new Button();
            mExplanation = new Label();
            mMapList = new ListBox();
            mToolTip = new ToolTip(components);
            theButtonLayout.SuspendLayout();
            theMainLayout.SuspendLayout();
            SuspendLayout();
            
            componentResourceManager.ApplyResources(theButtonLayout, "theButtonLayout");
            theButtonLayout.Controls.Add(mUnlock, 0, 0);
            theButtonLayout.Controls.Add(mSkip, 1, 0);
            theButtonLayout.Name = "theButtonLayout";

            componentResourceManager.ApplyResources(mUnlock, "mUnlock");
            mUnlock.DialogResult = DialogResult.OK;
            mUnlock.Name = "mUnlock";
            mToolTip.SetToolTip(mUnlock, componentResourceManager.GetString("mUnlock.ToolTip"));
            mUnlock.UseVisualStyleBackColor = true;
            
            componentResourceManager.ApplyResources(mSkip, "mSkip");
            mSkip.DialogResult = DialogResult.Cancel;
            mSkip.Name = "mSkip";
            mSkip.UseVisualStyleBackColor = true;
            
            componentResourceManager.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(mExplanation, 0, 0);
            theMainLayout.Controls.Add(mMapList, 0, 1);
            theMainLayout.Controls.Add(theButtonLayout, 0, 2);
            theMainLayout.Name = "theMainLayout";
            
            componentResourceManager.ApplyResources(mExplanation, "mExplanation");
            Size size = new Size(280, 0);
            mExplanation.MaximumSize = size;
            mExplanation.Name = "mExplanation";
            
            componentResourceManager.ApplyResources(mMapList, "mMapList");
            mMapList.FormattingEnabled = true;
            mMapList.Name = "mMapList";

            AcceptButton = mUnlock;
            componentResourceManager.ApplyResources(this, "$this");

            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = mSkip;
            Controls.Add(theMainLayout);
            Name = "LockedMapsDetectedDialog_t";
            
            SizeGripStyle = SizeGripStyle.Hide;
            theButtonLayout.ResumeLayout(false);
            theButtonLayout.PerformLayout();
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
