/*
 * Builds a fixed-size Yes/No dialog laid out top to bottom as explanation text, a list of items, a
 * prompt and the two buttons, with text and layout taken from the form's resources. Enter answers
 * Yes and Escape answers No.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace bc
{
    class QueueTransferDialog_t : BaseAppForm_t
    {
        private System.ComponentModel.Container components;

        private TableLayoutPanel mTableLayoutPanel;
        private Label mExplanation;
        private ListBox mItemList;
        private Label mPrompt;
        private TableLayoutPanel mButtonLayout;
        private Button mYesButton;
        private Button mNoButton;


        void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueTransferDialog_t));
            this.mExplanation = new System.Windows.Forms.Label();
            this.mItemList = new System.Windows.Forms.ListBox();
            this.mPrompt = new System.Windows.Forms.Label();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mButtonLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mYesButton = new System.Windows.Forms.Button();
            this.mNoButton = new System.Windows.Forms.Button();
            this.mTableLayoutPanel.SuspendLayout();
            this.mButtonLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mExplanation
            // 
            resources.ApplyResources(this.mExplanation, "mExplanation");
            System.Drawing.Size explanationMaximumSize = new System.Drawing.Size(325, 0);
            this.mExplanation.MaximumSize = explanationMaximumSize;
            this.mExplanation.Name = "mExplanation";
            // 
            // mItemList
            // 
            resources.ApplyResources(this.mItemList, "mItemList");
            this.mItemList.FormattingEnabled = true;
            this.mItemList.Name = "mItemList";
            // 
            // mPrompt
            // 
            resources.ApplyResources(this.mPrompt, "mPrompt");
            System.Drawing.Size promptMaximumSize = new System.Drawing.Size(325, 0);
            this.mPrompt.MaximumSize = promptMaximumSize;
            this.mPrompt.Name = "mPrompt";
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mExplanation, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mPrompt, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mItemList, 0, 1);
            this.mTableLayoutPanel.Controls.Add(this.mButtonLayout, 0, 3);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // mButtonLayout
            // 
            resources.ApplyResources(this.mButtonLayout, "mButtonLayout");
            this.mButtonLayout.Controls.Add(this.mYesButton, 0, 0);
            this.mButtonLayout.Controls.Add(this.mNoButton, 1, 0);
            this.mButtonLayout.Name = "mButtonLayout";
            // 
            // mYesButton
            // 
            this.mYesButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            resources.ApplyResources(this.mYesButton, "mYesButton");
            this.mYesButton.Name = "mYesButton";
            this.mYesButton.UseVisualStyleBackColor = true;
            // 
            // mNoButton
            // 
            this.mNoButton.DialogResult = System.Windows.Forms.DialogResult.No;
            resources.ApplyResources(this.mNoButton, "mNoButton");
            this.mNoButton.Name = "mNoButton";
            this.mNoButton.UseVisualStyleBackColor = true;
            // 
            // QueueTransferDialog_t
            // 
            this.AcceptButton = this.mYesButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mNoButton;
            this.Controls.Add(this.mTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QueueTransferDialog_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.mButtonLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool aDisposing)
        {
            if (aDisposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    // Components are released first, and the finally ensures the base form is
                    // disposed even if that throws.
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
