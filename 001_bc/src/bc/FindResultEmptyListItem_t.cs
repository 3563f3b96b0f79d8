/*
 * Shows a single message as an item in a control list, with a help button beside it that opens the
 * full message in a message box. The constructor stores the text and builds the label and button.
 * It then caps the label at one line of text, so a long message is cut off with an ellipsis and
 * the help button is the way to read all of it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace bc
{
	internal class FindResultEmptyListItem_t : ControlListItemBase_t
	{
		#region Member Variables

		private System.ComponentModel.Container components = null;


		private string m_messageString;

		private System.Windows.Forms.ToolStripButton			mHelpButton;					// help "?" button
		private System.Windows.Forms.Label mMessageLabel;

		#endregion

    #region Construction and Destruction
    public FindResultEmptyListItem_t(String aMessageString, bool aIsSelectable) : base(aIsSelectable)
		{
			m_messageString = aMessageString;
      try
      {
        InitializeComponent();
        mMessageLabel.Text = m_messageString;

				// set the maximum height at a little larger than the label
				Size tmp2;
				// The height of "A" in the label's font gives one line's height, and the ceiling
				// rounds it up: 13.4 px becomes 14. A width of 0 leaves the label's width
				// unlimited.
				using (NativeInterop.GraphicsScope graphics = new NativeInterop.GraphicsScope(this.CreateGraphics()))
				{
					SizeF tmp1 = graphics.op_MemberSelection().MeasureString("A", mMessageLabel.Font);
					tmp2 = new Size(0, Convert.ToInt32(Math.Ceiling(tmp1.Height)));
					mMessageLabel.MaximumSize = tmp2;
				}
      }
			catch
			{
				// On failure the control is disposed before the exception is rethrown.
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

		#region Control Callbacks and Events

    private void HandleHelpButtonClick(object sender, EventArgs e)
    {
      // Shows the stored text in full, since the label may have cut it off.
      MessageBox.Show(Form.ActiveForm, m_messageString, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindResultEmptyListItem_t));
      ToolStrip mToolStrip = new System.Windows.Forms.ToolStrip();
      TableLayoutPanel mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      mHelpButton = new System.Windows.Forms.ToolStripButton();
      mMessageLabel = new System.Windows.Forms.Label();
      mToolStrip.SuspendLayout();
      mTableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // mToolStrip
      // 
      mToolStrip.BackColor = System.Drawing.SystemColors.Window;
      mToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
      mToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mHelpButton});
      mToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
      resources.ApplyResources(mToolStrip, "theToolStrip");
      mToolStrip.Name = "theToolStrip";
      // 
      // mHelpButton
      // 
      this.mHelpButton.BackColor = System.Drawing.Color.White;
      this.mHelpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.mHelpButton, "mHelpButton");
      this.mHelpButton.Name = "mHelpButton";
      this.mHelpButton.Click += new System.EventHandler(this.HandleHelpButtonClick);
      // 
      // mTableLayoutPanel
      // 
      resources.ApplyResources(mTableLayoutPanel, "theTableLayoutPanel");
      mTableLayoutPanel.Controls.Add(this.mMessageLabel, 0, 0);
      mTableLayoutPanel.Controls.Add(mToolStrip, 1, 0);
      mTableLayoutPanel.Name = "theTableLayoutPanel";
      // 
      // mMessageLabel
      // 
      resources.ApplyResources(this.mMessageLabel, "mMessageLabel");
      this.mMessageLabel.AutoEllipsis = true;
      this.mMessageLabel.ForeColor = System.Drawing.SystemColors.InactiveCaptionText;
      this.mMessageLabel.Name = "mMessageLabel";
      // 
      // FindResultEmptyListItem_t
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(mTableLayoutPanel);
      this.Name = "FindResultEmptyListItem_t";
      mToolStrip.ResumeLayout(false);
      mToolStrip.PerformLayout();
      mTableLayoutPanel.ResumeLayout(false);
      mTableLayoutPanel.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
