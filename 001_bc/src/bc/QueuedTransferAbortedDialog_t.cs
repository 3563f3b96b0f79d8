/*
 * A fixed-size dialog that shows a label, a list box and an OK button in a three-row table. OK is
 * the AcceptButton and carries DialogResult.OK, and its click handler also calls Close. Dispose
 * releases the components container before base disposal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    class QueuedTransferAbortedDialog_t : BaseAppForm_t
    {
        #region IDisposable Members

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                    // Free other state (managed objects).

                    if (components != null)
                    {
                        // The container holds designer components, so it must go before the form
                        // itself.
                        components.Dispose();
                    }
                }
                finally
                {
                    // Sits in finally, so base disposal runs even if disposing the components
                    // throws.
                    base.Dispose(A_0);
                }
            }
            else
            {
                // Call Dispose on your base class.
                base.Dispose(false);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueuedTransferAbortedDialog_t));
            this.mExplanation = new System.Windows.Forms.Label();
            this.mOK = new System.Windows.Forms.Button();
            this.mItemList = new System.Windows.Forms.ListBox();
            this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.mTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mExplanation
            // 
            resources.ApplyResources(this.mExplanation, "mExplanation");
            this.mExplanation.MaximumSize = new System.Drawing.Size(325, 0);
            this.mExplanation.Name = "mExplanation";
            // 
            // mOK
            // 
            resources.ApplyResources(this.mOK, "mOK");
            this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOK.Name = "mOK";
            this.mOK.UseVisualStyleBackColor = true;
            this.mOK.Click += new System.EventHandler(this.HandleOKClick);
            // 
            // mItemList
            // 
            resources.ApplyResources(this.mItemList, "mItemList");
            this.mItemList.FormattingEnabled = true;
            this.mItemList.Name = "mItemList";
            // 
            // mTableLayoutPanel
            // 
            resources.ApplyResources(this.mTableLayoutPanel, "mTableLayoutPanel");
            this.mTableLayoutPanel.Controls.Add(this.mExplanation, 0, 0);
            this.mTableLayoutPanel.Controls.Add(this.mOK, 0, 2);
            this.mTableLayoutPanel.Controls.Add(this.mItemList, 0, 1);
            this.mTableLayoutPanel.Name = "mTableLayoutPanel";
            // 
            // QueuedTransferAbortedDialog_t
            // 
            this.AcceptButton = this.mOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "QueuedTransferAbortedDialog_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.mTableLayoutPanel.ResumeLayout(false);
            this.mTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        System.ComponentModel.Container components = null;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
        private System.Windows.Forms.Label mExplanation;
        private System.Windows.Forms.ListBox mItemList;
        private System.Windows.Forms.Button mOK;

        #region Event Handlers
        private void HandleOKClick(object sender, EventArgs e)
        {
            // Close is what shuts a dialog opened with Show; the button's DialogResult only closes
            // a modal one.
            Close();
        }
        #endregion
    }
}
