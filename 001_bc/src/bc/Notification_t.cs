/*
 * A notice strip: a table layout panel with an icon in its first column and a message label next
 * to it, on the Info system color with a hand cursor. Clicking the panel, the icon or the label
 * opens the panel's context menu at the mouse. Icon and Message read and write the child controls
 * directly. Closing is an event that raise_Closing fires to its subscribers.
 */
using System.Windows.Forms;
using System;
namespace bc
{
    internal class Notification_t : global::System.Windows.Forms.TableLayoutPanel
    {
        /// <summary>
        /// Backing delegate for Closing, which is null while no handler is attached.
        /// </summary>
        private global::System.EventHandler mClosing;
        private global::System.Windows.Forms.PictureBox mIcon;
        private global::System.Windows.Forms.Label mMessageLabel;

        private global::System.Windows.Forms.ContextMenuStrip mContextMenuStrip;

        /// <summary>
        /// Properties are set between BeginInit with SuspendLayout and EndInit with ResumeLayout,
        /// so the panel lays out once at PerformLayout rather than on every change. If any step
        /// throws, the finally disposes the partly built panel because coverage is still false.
        /// </summary>
        public Notification_t()
        {
            mIcon = new global::System.Windows.Forms.PictureBox();
            mMessageLabel = new global::System.Windows.Forms.Label();
            mContextMenuStrip = new global::System.Windows.Forms.ContextMenuStrip();
            bool coverage = false;
            try
            {
                ((global::System.ComponentModel.ISupportInitialize)(this.mIcon)).BeginInit();
                this.mContextMenuStrip.SuspendLayout();
                this.SuspendLayout();
                this.mMessageLabel.AutoSize = true;
                this.mMessageLabel.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
                global::System.Drawing.Point location;
                global::System.Drawing.Size size3;
                global::System.Windows.Forms.Padding margin;
                // The label sits in column 1 next to the icon. Its 6-pixel top and bottom margins
                // keep the text away from the panel's edges.
                location = new global::System.Drawing.Point(24, 3);
                this.mMessageLabel.Location = location;
                margin = new global::System.Windows.Forms.Padding(3, 6, 3, 6);
                this.mMessageLabel.Margin = margin;
                this.mMessageLabel.Name = "mMessageLabel";
                size3 = new global::System.Drawing.Size(29, 13);
                this.mMessageLabel.Size = size3;
                this.mMessageLabel.TabIndex = 3;
                this.mMessageLabel.Text = string.Empty;
                this.mMessageLabel.Click += new global::System.EventHandler(this.HandleClick);
                // The default image is the system information icon turned into a bitmap. Zoom
                // scales it into the 18 by 18 box and keeps its aspect ratio.
                this.mIcon.Image = (global::System.Drawing.Image)global::System.Drawing.SystemIcons.Information.ToBitmap();
                this.mIcon.ImeMode = global::System.Windows.Forms.ImeMode.NoControl;
                global::System.Drawing.Point location2;
                location2 = new global::System.Drawing.Point(3, 3);
                this.mIcon.Location = location2;
                this.mIcon.Name = "mIcon";
                global::System.Drawing.Size size2;
                size2 = new global::System.Drawing.Size(18, 18);
                this.mIcon.Size = size2;
                this.mIcon.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.Zoom;
                this.mIcon.TabIndex = 2;
                this.mIcon.TabStop = false;
                this.mIcon.Click += new global::System.EventHandler(this.HandleClick);

                this.mContextMenuStrip.Name = "mContextMenuStrip";
                global::System.Drawing.Size size4;
                size4 = new global::System.Drawing.Size(100, 26);
                this.mContextMenuStrip.Size = size4;
                // Anchored left and right, the panel stretches with its container's width.
                // GrowAndShrink lets its height follow the message without going below
                // MinimumSize.
                this.Anchor = (((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left) | global::System.Windows.Forms.AnchorStyles.Right));
                this.AutoSize = true;
                this.AutoSizeMode = global::System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                global::System.Drawing.Color color2;
                color2 = global::System.Drawing.SystemColors.Info;
                this.BackColor = color2;
                this.ColumnCount = 3;
                // Column 0 gets a default ColumnStyle, which sizes automatically and so fits the
                // icon. Column 1 takes the remaining width at 100 percent, so a long message gets
                // the spare room.
                this.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
                this.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
                // The menu is also the panel's own ContextMenuStrip, so Windows Forms opens it on
                // a right click as well.
                this.ContextMenuStrip = this.mContextMenuStrip;
                this.Controls.Add(this.mMessageLabel, 1, 0);
                this.Controls.Add(this.mIcon, 0, 0);
                global::System.Drawing.Point location3;
                location3 = new global::System.Drawing.Point(0, 0);
                this.Location = location3;
                global::System.Windows.Forms.Padding margin2;
                margin2 = new global::System.Windows.Forms.Padding(0);
                this.Margin = margin2;
                global::System.Drawing.Size minimumSize;
                // 24 pixels is the icon's 18 plus its default 3-pixel margin above and below, so
                // an empty message still leaves room for the icon.
                minimumSize = new global::System.Drawing.Size(0, 24);
                this.MinimumSize = minimumSize;
                this.Name = "Notification_t";
                this.RowCount = 1;
                this.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
                global::System.Drawing.Size size5;
                size5 = new global::System.Drawing.Size(232, 24);

                this.Size = size5;
                this.TabIndex = 1;

                // The panel, the label and the icon all share HandleClick, so a click anywhere on
                // the notice opens the menu.
                this.Click += new global::System.EventHandler(this.HandleClick);
                this.mContextMenuStrip.ResumeLayout(false);
                ((global::System.ComponentModel.ISupportInitialize)(this.mIcon)).EndInit();
                this.ResumeLayout(false);
                this.PerformLayout();
                coverage = true;
            }
            finally
            {
                if (!coverage)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Replaces the information icon. Setting null leaves the box empty.
        /// </summary>
        public global::System.Drawing.Image Icon
        {
            get
            {
                return mIcon.Image;
            }
            set
            {
                mIcon.Image = value;
            }
        }

        /// <summary>
        /// Setting the text resizes the autosizing label, which can make the panel grow or shrink
        /// with it.
        /// </summary>
        public string Message
        {
            get
            {
                return mMessageLabel.Text;
            }
            set
            {
                mMessageLabel.Text = value;
            }
        }

        /// <summary>
        /// The synchronized add and remove lock on this instance, so concurrent subscribers cannot
        /// overwrite each other's Combine or Remove.
        /// </summary>
        public event global::System.EventHandler Closing
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                this.mClosing = (global::System.EventHandler)global::System.Delegate.Combine(this.mClosing, value);
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                this.mClosing = (global::System.EventHandler)global::System.Delegate.Remove(this.mClosing, value);
            }
        }
        [global::System.Runtime.CompilerServices.SpecialName]
        protected void raise_Closing(object sender, global::System.EventArgs e)
        {
            // The delegate is copied to a local before the null check. A handler removed on
            // another thread between the check and the call therefore cannot leave a null to
            // invoke.
            global::System.EventHandler eventHandler;
            eventHandler = this.mClosing;
            if (eventHandler != null)
            {
                eventHandler(sender, e);
            }
        }

        private void Destroy()
        {
        }

        /// <summary>
        /// The hand cursor shows that the whole notice responds to clicks.
        /// </summary>
        protected override global::System.Windows.Forms.Cursor DefaultCursor
        {
            get
            {
                return global::System.Windows.Forms.Cursors.Hand;
            }
        }

        /// <summary>
        /// sender is always the panel, the label or the icon, so the cast holds. MousePosition is
        /// in screen coordinates, and PointToClient turns it into the sender's own coordinates that
        /// Show expects. The menu therefore opens at the cursor over any of the three.
        /// </summary>
        private void HandleClick(object sender, EventArgs e)
        {
            Control control = (Control)sender;
            global::System.Drawing.Point point = control.PointToClient(global::System.Windows.Forms.Control.MousePosition);
            mContextMenuStrip.Show(control, point);
        }

        /// <summary>
        /// Destroy runs before the base dispose, and the finally makes sure the base dispose
        /// happens even if Destroy throws. The finalizer path only reaches the base.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Destroy();
                }
                finally
                {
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
