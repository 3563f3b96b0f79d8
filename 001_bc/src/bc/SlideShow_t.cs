/*
 * Borderless topmost form that shows the image files named in mBitmaps in turn, each for the
 * timer's 2000 ms, then ends with DialogResult OK. When mAboutBox is set, a click closes it at
 * once. The form autosizes to each picture.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using Common;

namespace bc
{
	internal partial class SlideShow_t : Form
	{
		#region Dispose Method

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{

			if( disposing && components != null )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}
        #endregion

        #region Private Methods
		#region InitializeComponent

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mPictureBox = new System.Windows.Forms.PictureBox();
			this.mTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mPictureBox
			// 
			this.mPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mPictureBox.Location = new System.Drawing.Point(0, 0);
			this.mPictureBox.Margin = new System.Windows.Forms.Padding(0);
			this.mPictureBox.Name = "mPictureBox";
			this.mPictureBox.Size = new System.Drawing.Size(125, 66);
			this.mPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.mPictureBox.TabIndex = 0;
			this.mPictureBox.TabStop = false;
			this.mPictureBox.WaitOnLoad = true;
			this.mPictureBox.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HandleMouseClick);
			// 
			// mTimer
			// 
			this.mTimer.Interval = 2000;
			this.mTimer.Tick += new System.EventHandler(this.HandleTimerTick);
			// 
			// SlideShow
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(125, 66);
			this.ControlBox = false;
			this.Controls.Add(this.mPictureBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SlideShow";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SlideShow";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.HandleFormLoad);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.HandleMouseClick);
			((System.ComponentModel.ISupportInitialize)(this.mPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}//InitializeComponent
		#endregion

		#region Event Handlers
		#region Windows Generated Private Data and Methods for Internal use

		private void HandleFormLoad(object aSender, EventArgs aArgs)
		{
			// Without logos, the form ends with Cancel as soon as it loads, before any image is
			// shown.
			if (!mLogosExist)
				DialogResult = DialogResult.Cancel;
			else
			{
				Activate();
				SetCurrent();
				mTimer.Start();
			}
		}

		/// <summary>
		/// Shows the image file at the current index; the picture box waits until it is loaded.
		/// </summary>
		private void SetCurrent()
		{
			mPictureBox.Load(mBitmaps[mCurrentBitmap]);
		}

		private void HandleMouseClick(object aSender, MouseEventArgs aArgs)
		{
			if (mAboutBox)
			{
				mTimer.Stop();
				DialogResult = DialogResult.OK;
			}
		}

		private void HandleTimerTick(object aSender, EventArgs aArgs)
		{
			// The timer stops while the next file loads, since WaitOnLoad makes Load block, so
			// each interval counts from when the picture shows. With three files, the form load
			// shows 0, ticks show 1 and 2, and the third tick reaches 3 and ends with OK.
			mTimer.Stop();
			if (++mCurrentBitmap >= mBitmaps.Count)
			{
				DialogResult = DialogResult.OK;
				return;
			}
			this.SetCurrent();
			mTimer.Start();
		}
		#endregion #Windows Generated Private Data and Methods for Internal use	
		#endregion #Event Handlers
		#endregion

		#region Fields
		private System.Collections.Generic.IList<string> mBitmaps;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox mPictureBox;
		private System.Windows.Forms.Timer mTimer;
		private bool mAboutBox;
		private bool mLogosExist;
		private int mCurrentBitmap;
		#endregion
    }
}//bc
