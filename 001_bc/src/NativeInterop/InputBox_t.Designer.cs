namespace NativeInterop
{
	partial class InputBox_t
	{
		/// <summary>
		/// The prompt over the answer box, and OK and Cancel under it (Enter and Escape press them).
		/// </summary>
		private void InitializeComponent()
		{
			this.mPrompt = new System.Windows.Forms.Label();
			this.mResult = new System.Windows.Forms.TextBox();
			this.mOK = new System.Windows.Forms.Button();
			this.mCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// mPrompt
			// 
			this.mPrompt.AutoSize = true;
			this.mPrompt.Location = new System.Drawing.Point(12, 12);
			this.mPrompt.Name = "mPrompt";
			// 
			// mResult
			// 
			this.mResult.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.mResult.Location = new System.Drawing.Point(12, 36);
			this.mResult.Name = "mResult";
			this.mResult.Size = new System.Drawing.Size(336, 20);
			this.mResult.TabIndex = 0;
			// 
			// mOK
			// 
			this.mOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.mOK.Location = new System.Drawing.Point(192, 68);
			this.mOK.Name = "mOK";
			this.mOK.Size = new System.Drawing.Size(75, 23);
			this.mOK.TabIndex = 1;
			this.mOK.Text = "OK";
			// 
			// mCancel
			// 
			this.mCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mCancel.Location = new System.Drawing.Point(273, 68);
			this.mCancel.Name = "mCancel";
			this.mCancel.Size = new System.Drawing.Size(75, 23);
			this.mCancel.TabIndex = 2;
			this.mCancel.Text = "Cancel";
			// 
			// InputBox_t
			// 
			this.AcceptButton = this.mOK;
			this.CancelButton = this.mCancel;
			this.ClientSize = new System.Drawing.Size(360, 103);
			this.Controls.Add(this.mPrompt);
			this.Controls.Add(this.mResult);
			this.Controls.Add(this.mOK);
			this.Controls.Add(this.mCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputBox_t";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
