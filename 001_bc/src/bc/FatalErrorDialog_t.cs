/*
 * Fatal-error report dialog. InitializeComponent lays out, from resources, a problem text, an
 * email box, a description box and Send and No thanks buttons. The two software update handlers
 * then make the reporting controls visible and usable. Send either copies the problem text to the
 * clipboard or ends the dialog with OK, depending on mCopyMode, while No thanks only closes the
 * dialog. Dispose releases the update observer, the designer components, the form, the error log
 * and the update objects in a fixed nested order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    internal partial class FatalErrorDialog_t : global::System.Windows.Forms.Form
    {
        private IContainer components;
        private global::System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private global::System.Windows.Forms.Button mSendButton;
        private global::System.Windows.Forms.Button mNotSendButton;
        private global::System.Windows.Forms.Label mProblemLabel;
        private global::System.Windows.Forms.RichTextBox mProblemTextBox;
        private global::System.Windows.Forms.Label mPleaseFillLabel;
        private global::System.Windows.Forms.Label mEmailLabel;
        private global::System.Windows.Forms.TextBox mEmailTextBox;
        private global::System.Windows.Forms.Label mProblemDescriptionLabel;
        private global::System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private global::System.Windows.Forms.RichTextBox mProblemDescriptionTxtBox;
        private global::System.Windows.Forms.LinkLabel mAutomaticSendLabel;
        private readonly clr.bub mSoftwareUpdateManager;
        private readonly clr.buc mSoftwareUpdateObserver;
        /// <summary>
        /// Read only by HandleSendClick, where true makes Send copy the text instead of closing the
        /// dialog.
        /// </summary>
        private bool mCopyMode;
        private global::System.Windows.Forms.ToolTip mToolTip;
        /// <summary>
        /// Disposed by Dispose after the form itself has been disposed.
        /// </summary>
        private readonly clr.zt mErrorLogXml;
        private ApplicationOptions_t mOptions;

        /// <summary>
        /// Makes every reporting control visible and usable, then hides the automatic-send link
        /// again. The net result leaves that link hidden and disabled while both buttons and all
        /// text fields are shown.
        /// </summary>
        public virtual void HandleNoSoftwareUpdateAvailable()
        {
            // Suspending layout batches the many visibility changes into a single layout pass at
            // the end.
            this.SuspendLayout();
            this.mSendButton.Enabled = true;
            this.mSendButton.Visible = true;
            this.mNotSendButton.Enabled = true;
            this.mNotSendButton.Visible = true;
            this.mProblemLabel.Enabled = true;
            this.mProblemLabel.Visible = true;
            this.mProblemTextBox.Enabled = true;
            this.mProblemTextBox.Visible = true;
            this.mAutomaticSendLabel.Enabled = true;
            this.mAutomaticSendLabel.Visible = true;
            this.mPleaseFillLabel.Enabled = true;
            this.mPleaseFillLabel.Visible = true;
            this.mEmailLabel.Enabled = true;
            this.mEmailLabel.Visible = true;
            this.mEmailTextBox.Enabled = true;
            this.mEmailTextBox.Visible = true;
            this.mProblemDescriptionLabel.Enabled = true;
            this.mProblemDescriptionLabel.Visible = true;
            this.mProblemDescriptionTxtBox.Enabled = true;
            this.mProblemDescriptionTxtBox.Visible = true;
            this.mProblemDescriptionTxtBox.Enabled = true;
            this.mProblemDescriptionTxtBox.Visible = true;
            this.mAutomaticSendLabel.Visible = false;
            this.mAutomaticSendLabel.Enabled = false;
            // The resource string is a format pattern, and the product name fills its placeholder
            // {0}.
            this.mProblemLabel.Text = string.Format(Module1.GetResourceManager().GetString("A problem occurred with"), clr.AppMetaData_t.ProductName());
            // ResumeLayout(false) skips the pending layout, and PerformLayout then runs it once
            // explicitly.
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// An update error brings the user to the same reporting screen as when no update is
        /// available.
        /// </summary>
        public virtual void HandleSoftwareUpdateError()
        {
            this.HandleNoSoftwareUpdateAvailable();
        }

        /// <summary>
        /// When disposing, each release sits in its own finally block, so a throw in one step still
        /// lets every later step run. The order is observer reset and designer components, then the
        /// form, then the error log, the update observer and the update manager. A finalizer call
        /// only reaches the base class.
        /// </summary>
        protected override void Dispose(bool a)
        {
            if (a)
            {
                try
                {
                    this.DisposePhase2();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)this.mErrorLogXml).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((IDisposable)this.mSoftwareUpdateObserver).Dispose();
                            }
                            finally
                            {
                                ((IDisposable)this.mSoftwareUpdateManager).Dispose();
                            }
                        }
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Resets the update observer before the designer container is disposed; the container also
        /// disposes the tooltip created on it.
        /// </summary>
        private void DisposePhase2()
        {
            this.mSoftwareUpdateObserver.Reset();
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// Labels get a maximum size of 356 by 0, where 0 leaves height unlimited, so long texts
        /// wrap instead of widening the dialog. Controls stack in the flow panel in the order they
        /// are added, with the button table last. The tooltip is created on the components
        /// container, so DisposePhase2 releases it.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager a = null;
            this.components = new global::System.ComponentModel.Container();
            a = new global::System.ComponentModel.ComponentResourceManager(typeof(FatalErrorDialog_t));
            this.tableLayoutPanel1 = new global::System.Windows.Forms.TableLayoutPanel();
            this.mSendButton = new global::System.Windows.Forms.Button();
            this.mNotSendButton = new global::System.Windows.Forms.Button();
            this.mProblemLabel = new global::System.Windows.Forms.Label();
            this.mProblemTextBox = new global::System.Windows.Forms.RichTextBox();
            this.mPleaseFillLabel = new global::System.Windows.Forms.Label();
            this.mEmailLabel = new global::System.Windows.Forms.Label();
            this.mEmailTextBox = new global::System.Windows.Forms.TextBox();
            this.mProblemDescriptionLabel = new global::System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new global::System.Windows.Forms.FlowLayoutPanel();
            this.mAutomaticSendLabel = new global::System.Windows.Forms.LinkLabel();
            this.mProblemDescriptionTxtBox = new global::System.Windows.Forms.RichTextBox();
            this.mToolTip = new global::System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            a.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.mSendButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mNotSendButton, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            a.ApplyResources(this.mSendButton, "mSendButton");
            this.mSendButton.Name = "mSendButton";
            this.mToolTip.SetToolTip(this.mSendButton, a.GetString("mSendButton.ToolTip"));
            this.mSendButton.UseVisualStyleBackColor = true;
            this.mSendButton.Click += new global::System.EventHandler(this.HandleSendClick);
            a.ApplyResources(this.mNotSendButton, "mNotSendButton");
            this.mNotSendButton.Name = "mNotSendButton";
            this.mToolTip.SetToolTip(this.mNotSendButton, a.GetString("mNotSendButton.ToolTip"));
            this.mNotSendButton.UseVisualStyleBackColor = true;
            this.mNotSendButton.Click += new global::System.EventHandler(this.HandleNoThanksClick);
            a.ApplyResources(this.mProblemLabel, "mProblemLabel");
            global::System.Drawing.Size a2 = new global::System.Drawing.Size(356, 0);
            this.mProblemLabel.MaximumSize = a2;
            this.mProblemLabel.Name = "mProblemLabel";
            a.ApplyResources(this.mProblemTextBox, "mProblemTextBox");
            this.mProblemTextBox.Name = "mProblemTextBox";
            a.ApplyResources(this.mPleaseFillLabel, "mPleaseFillLabel");
            global::System.Drawing.Size a3 = new global::System.Drawing.Size(356, 0);
            this.mPleaseFillLabel.MaximumSize = a3;
            this.mPleaseFillLabel.Name = "mPleaseFillLabel";
            a.ApplyResources(this.mEmailLabel, "mEmailLabel");
            global::System.Drawing.Size a4 = new global::System.Drawing.Size(356, 0);
            this.mEmailLabel.MaximumSize = a4;
            this.mEmailLabel.Name = "mEmailLabel";
            a.ApplyResources(this.mEmailTextBox, "mEmailTextBox");
            this.mEmailTextBox.Name = "mEmailTextBox";
            a.ApplyResources(this.mProblemDescriptionLabel, "mProblemDescriptionLabel");
            global::System.Drawing.Size a5 = new global::System.Drawing.Size(356, 0);
            this.mProblemDescriptionLabel.MaximumSize = a5;
            this.mProblemDescriptionLabel.Name = "mProblemDescriptionLabel";
            a.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.mProblemLabel);
            this.flowLayoutPanel1.Controls.Add(this.mProblemTextBox);
            this.flowLayoutPanel1.Controls.Add(this.mAutomaticSendLabel);
            this.flowLayoutPanel1.Controls.Add(this.mPleaseFillLabel);
            this.flowLayoutPanel1.Controls.Add(this.mEmailLabel);
            this.flowLayoutPanel1.Controls.Add(this.mEmailTextBox);
            this.flowLayoutPanel1.Controls.Add(this.mProblemDescriptionLabel);
            this.flowLayoutPanel1.Controls.Add(this.mProblemDescriptionTxtBox);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            a.ApplyResources(this.mAutomaticSendLabel, "mAutomaticSendLabel");
            global::System.Drawing.Size a6 = new global::System.Drawing.Size(356, 0);
            this.mAutomaticSendLabel.MaximumSize = a6;
            this.mAutomaticSendLabel.Name = "mAutomaticSendLabel";
            a.ApplyResources(this.mProblemDescriptionTxtBox, "mProblemDescriptionTxtBox");
            this.mProblemDescriptionTxtBox.Name = "mProblemDescriptionTxtBox";
            a.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FatalErrorDialog_t";
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// In copy mode Send copies the problem text for the user to mail; otherwise it ends the
        /// dialog with OK so the caller sends the report.
        /// </summary>
        private void HandleSendClick(object sender, EventArgs e)
        {
            // In copy mode the dialog stays open after copying.
            if (this.mCopyMode)
            {
                // SetText throws ArgumentNullException for an empty string, so this needs a
                // non-empty problem text.
                Clipboard.SetText(this.mProblemTextBox.Text);
            }
            else
            {
                // Setting DialogResult before closing is what makes ShowDialog return OK to the
                // caller.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Closes without setting DialogResult to OK, so a caller testing for OK does not send.
        /// </summary>
        private void HandleNoThanksClick(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
