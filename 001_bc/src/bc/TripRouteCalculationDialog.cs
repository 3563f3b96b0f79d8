/*
 * Progress dialog for trip route calculation. A label shows the current item, a marquee bar
 * animates without a position, and there is a Cancel button. Clicking Cancel raises
 * AbortTripCalculationRequested. Every move of the form raises FormMoved with its new location, so
 * a listener can follow where the dialog sits. Both events use synchronized accessors and copy the
 * delegate before invoking it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// There is no component container, so disposal is left entirely to the base form.
    /// </summary>
    public class TripRouteCalculationDialog : Form
    {
        /// <summary>
        /// Null until a handler subscribes; raising the event with no subscriber does nothing.
        /// </summary>
        private AbortTripCalculationsHandler_t mAbortTripCalculationRequested;

        private FormMoveHandler_t mFormMoved;

        private System.Windows.Forms.Label mItemLabel;

        /// <summary>
        /// Marquee style means the bar only shows activity, and its Value is never set here.
        /// </summary>
        private System.Windows.Forms.ProgressBar mTripRouteCalculationProgressBar;

        /// <summary>
        /// Because this button has DialogResult.Cancel, a click also sets the form's DialogResult.
        /// When the form was opened with ShowDialog, that closes it, in addition to raising the
        /// abort event.
        /// </summary>
        private System.Windows.Forms.Button mCancelButton;

        public event AbortTripCalculationsHandler_t AbortTripCalculationRequested
        {
            // Locks on the instance while the delegates are combined.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mAbortTripCalculationRequested = (AbortTripCalculationsHandler_t)Delegate.Combine(mAbortTripCalculationRequested, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mAbortTripCalculationRequested = (AbortTripCalculationsHandler_t)Delegate.Remove(mAbortTripCalculationRequested, value);
            }
        }

        [SpecialName]
        protected void raise_AbortTripCalculationRequested()
        {
            // The local copy keeps the null check and the call on the same delegate instance.
            var lEvent = mAbortTripCalculationRequested;
            if (lEvent != null)
            {
                lEvent.Invoke();
            }
        }


        public event FormMoveHandler_t FormMoved
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mFormMoved = (FormMoveHandler_t)Delegate.Combine(mFormMoved, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mFormMoved = (FormMoveHandler_t)Delegate.Remove(mFormMoved, value);
            }
        }

        [SpecialName]
        protected void raise_FormMoved(Point value0)
        {
            var lEvent = mFormMoved;
            if (lEvent != null)
            {
                lEvent.Invoke(value0);
            }
        }


        #region Public Methods

        /// <summary>
        /// Sets the item text.
        /// </summary>
        /// <param name="aText">A text.</param>
        public void SetItemText(string aText)
        {
            // The label is AutoSize, spans two columns and sits on an AutoSize form, so long text
            // widens the dialog.
            this.mItemLabel.Text = aText;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form" /> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Forwards to the base form and releases nothing of its own.
            base.Dispose(disposing);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Move" /> event.
        /// </summary>
        /// <param name="aArgs">A arguments.</param>
        protected override void OnMove(EventArgs aArgs)
        {
            // The base call runs first, so ordinary Move handlers run before FormMoved.
            base.OnMove(aArgs);
            // Location is in the parent's coordinates, which for a top-level form are screen
            // coordinates.
            Point lPoint = this.Location;
            raise_FormMoved(lPoint);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
            this.mItemLabel = new System.Windows.Forms.Label();
            this.mTripRouteCalculationProgressBar = new System.Windows.Forms.ProgressBar();
            this.mCancelButton = new System.Windows.Forms.Button();
            System.Windows.Forms.TableLayoutPanel theTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            theTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // theTableLayoutPanel
            // 
            theTableLayoutPanel.ColumnCount = 3;
            theTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.85714F));
            theTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.14286F));
            theTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            theTableLayoutPanel.Controls.Add(this.mItemLabel, 0, 0);
            theTableLayoutPanel.Controls.Add(this.mTripRouteCalculationProgressBar, 0, 1);
            theTableLayoutPanel.Controls.Add(this.mCancelButton, 2, 1);
            theTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            theTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            theTableLayoutPanel.Name = "theTableLayoutPanel";
            theTableLayoutPanel.RowCount = 3;
            theTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            theTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            theTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            theTableLayoutPanel.Size = new System.Drawing.Size(361, 98);
            theTableLayoutPanel.TabIndex = 2;
            // 
            // mItemLabel
            // 
            this.mItemLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.mItemLabel.AutoSize = true;
            theTableLayoutPanel.SetColumnSpan(this.mItemLabel, 2);
            this.mItemLabel.Location = new System.Drawing.Point(6, 20);
            this.mItemLabel.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            this.mItemLabel.Name = "mItemLabel";
            this.mItemLabel.Size = new System.Drawing.Size(61, 13);
            this.mItemLabel.TabIndex = 1;
            this.mItemLabel.Text = "mItemLabel";
            // 
            // mTripRouteCalculationProgressBar
            // 
            this.mTripRouteCalculationProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            theTableLayoutPanel.SetColumnSpan(this.mTripRouteCalculationProgressBar, 2);
            this.mTripRouteCalculationProgressBar.Location = new System.Drawing.Point(6, 59);
            this.mTripRouteCalculationProgressBar.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.mTripRouteCalculationProgressBar.Name = "mTripRouteCalculationProgressBar";
            this.mTripRouteCalculationProgressBar.Size = new System.Drawing.Size(261, 19);
            this.mTripRouteCalculationProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.mTripRouteCalculationProgressBar.TabIndex = 3;
            // 
            // mCancelButton
            // 
            this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancelButton.Location = new System.Drawing.Point(279, 57);
            this.mCancelButton.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.mCancelButton.Name = "mCancelButton";
            this.mCancelButton.Size = new System.Drawing.Size(75, 23);
            this.mCancelButton.TabIndex = 2;
            this.mCancelButton.Text = "Cancel";
            this.mCancelButton.UseVisualStyleBackColor = true;
            this.mCancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // TripRouteCalculationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(361, 98);
            this.ControlBox = false;
            this.Controls.Add(theTableLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TripRouteCalculationDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "TripRouteCalculationDialog";
            theTableLayoutPanel.ResumeLayout(false);
            theTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Called when [cancel button click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            // Only raises the event; stopping the calculation is up to its subscribers.
            this.raise_AbortTripCalculationRequested();
        }

        #endregion
        /// <summary>
        /// Abort trip calculations handler type.
        /// </summary>
        public delegate void AbortTripCalculationsHandler_t();

        /// <summary>
        /// Form move handler type.
        /// </summary>
        public delegate void FormMoveHandler_t(Point aPoint);
    }

}
