/*
 * Shows a time as a label and swaps in a DateTimePicker for editing when the label is clicked.
 * Return on the picker commits through the DateTime setter, which stores the value in the label's
 * Tag and re-renders the label text with the picker's CustomFormat. Escape or losing focus
 * restores the picker from that Tag. Setting CustomFormat raises CustomFormatChanged, which the
 * constructors hook so that the label text and the control's size follow the format. Mouse events
 * from both child controls are re-raised as this control's own, and hovering the label draws a
 * border around its text.
 */
namespace bc
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using NativeInterop;

    internal partial class EditableLabelDateTime_t : UserControl
    {
        // Fields
        private EventHandler CustomFormatChangedEvent;
        private Container components;
        private Label mTheLabel;
        /// <summary>
        /// This field hides the inherited BorderStyle property inside the class; only the label
        /// hover handlers set it, and OnPaint reads it.
        /// </summary>
        private BorderStyle BorderStyle;
        private DateTimePicker mTheDateTimePicker;
        /// <summary>
        /// Created in the constructors and disposed in FlushUnmanagedProxies.
        /// </summary>
        private Pen mBorderPen;

        // Methods
        public EditableLabelDateTime_t(DateTime aDateTime) : base()
        {
            // The flag becomes true only after every step succeeds; if any step throws, the
            // finally disposes the half-built control and the exception continues.
            bool flag = false;
            try
            {
                this.InitializeComponent();
                // The handler is attached before CustomFormat is set, so the setter's event
                // already fills the label text and sizes the control.
                this.CustomFormatChanged += new EventHandler(this.HandleCustomFormatChanged);
                this.CustomFormat = "h:mm tt";
                this.mTheDateTimePicker.Value = aDateTime;
                Color controlText = SystemColors.ControlText;
                this.mBorderPen = new Pen(controlText);
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    // Calling base.Dispose is non-virtual, so the override that disposes
                    // mBorderPen is skipped while the pen may still be null.
                    base.Dispose(true);
                }
            }
        }

        public EditableLabelDateTime_t() : base()
        {
            bool flag = false;
            try
            {
                this.InitializeComponent();
                this.CustomFormatChanged += new EventHandler(this.HandleCustomFormatChanged);
                this.CustomFormat = "h:mm tt";
                Color controlText = SystemColors.ControlText;
                this.mBorderPen = new Pen(controlText);
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }


        /// <summary>
        /// Both accessors are synchronized on the instance, so concurrent subscribe and unsubscribe
        /// calls do not lose handlers.
        /// </summary>
        public  event EventHandler CustomFormatChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.CustomFormatChangedEvent = (EventHandler)Delegate.Combine(this.CustomFormatChangedEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.CustomFormatChangedEvent = (EventHandler)Delegate.Remove(this.CustomFormatChangedEvent, value);
            }
        }

        [SpecialName]
        protected void raise_CustomFormatChanged(object value0, EventArgs value1)
        {
            // The field is read once, so the null check and the call use the same delegate list
            // even if a handler is removed in between.
            var expr_13 = this.CustomFormatChangedEvent;
            if (expr_13 != null)
            {
                expr_13(value0, value1);
            }
        }

        // Properties
        public override string Text
        {
            // Only the getter is overridden: reading Text yields the label's formatted time, while
            // assigning Text goes to the base control.
            get
            {
                return this.mTheLabel.Text;
            }
        }

        public virtual DateTime DateTime
        {
            get
            {
                return this.mTheDateTimePicker.Value;
            }
            set
            {
                // The picker is set first. Tag then keeps the committed value for RevertPicker,
                // and the label is re-rendered from the picker, e.g. 14:05 with "h:mm tt" shows
                // "2:05 PM".
                this.mTheDateTimePicker.Value = value;
                this.mTheLabel.Tag = (object)value;
                DateTime mTheDateTimePickerValue = this.mTheDateTimePicker.Value;
                this.mTheLabel.Text = mTheDateTimePickerValue.ToString(this.mTheDateTimePicker.CustomFormat);
            }
        }

        public virtual string CustomFormat
        {
            get
            {
                return this.mTheDateTimePicker.CustomFormat;
            }
            set
            {
                // The format is stored before the event is raised because
                // HandleCustomFormatChanged reads it back from the picker.
                this.mTheDateTimePicker.CustomFormat = value;
                this.raise_CustomFormatChanged(this, EventArgs.Empty);
            }
        }

        public virtual bool ShowUpDown
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mTheDateTimePicker.ShowUpDown;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mTheDateTimePicker.ShowUpDown = value;
            }
        }

        protected void HandleLabelTextChanged(object aSender, EventArgs aArgs)
        {
            // Label text changes surface as this control's TextChanged, so listeners see every
            // commit.
            this.OnTextChanged(EventArgs.Empty);
        }

        protected void HandleLabelClick(object aSender, EventArgs aArgs)
        {
            this.SwapInDateTimePicker();
        }

        protected void HandleLabelMouseEnter(object aSender, EventArgs aArgs)
        {
            this.BorderStyle = BorderStyle.FixedSingle;
            base.Invalidate();
        }

        protected void HandleLabelMouseLeave(object aSender, EventArgs aArgs)
        {
            this.BorderStyle = BorderStyle.None;
            base.Invalidate();
        }

        protected void HandleCustomFormatChanged(object aSender, EventArgs aArgs)
        {
            // The size comes from the format string, not the rendered time, so it is the same for
            // every time in that format. If "h:mm tt" measures 40.6 by 13.8 in the label font, the
            // control becomes 75 by 18.
            DateTime value = this.mTheDateTimePicker.Value;
            this.mTheLabel.Text = value.ToString(this.mTheDateTimePicker.CustomFormat);
            using (GraphicsScope graphic = new GraphicsScope(base.CreateGraphics()))
            {
                SizeF sizeF = graphic.op_MemberSelection().MeasureString(this.mTheDateTimePicker.CustomFormat, this.mTheLabel.Font);
                base.Width = (int)sizeF.Width + 35;
                base.Height = (int)sizeF.Height + 5;
            }
        }

        protected void HandleSubControlMouseDown(object aSender, MouseEventArgs aArgs)
        {
            this.OnMouseDown(aArgs);
        }

        protected void HandleSubControlMouseMove(object aSender, MouseEventArgs aArgs)
        {
            this.OnMouseMove(aArgs);
        }

        protected void HandleSubControlMouseUp(object aSender, MouseEventArgs aArgs)
        {
            this.OnMouseUp(aArgs);
        }

        protected override void OnPaint(PaintEventArgs aAargs)
        {
            base.OnPaint(aAargs);
            // The border fits the label's text rather than the whole control: text measuring 60.4
            // by 13.2 gives a 61 by 14 rectangle at the label's position.
            if (this.BorderStyle == BorderStyle.FixedSingle)
            {
                SizeF sizeF = aAargs.Graphics.MeasureString(this.mTheLabel.Text, this.mTheLabel.Font);
                aAargs.Graphics.DrawRectangle(this.mBorderPen, this.mTheLabel.Left, this.mTheLabel.Top, (int)sizeF.Width + 1, (int)sizeF.Height + 1);
            }
        }

        protected override void OnSizeChanged(EventArgs aArgs)
        {
            // The application hook runs before the base handler, so SizeChanged subscribers run
            // after it.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
            base.OnSizeChanged(aArgs);
        }

        /// <summary>
        /// Creates the label and the picker, applies resources and wires their events. The picker
        /// uses Custom format with up-down buttons, so CustomFormat decides what it shows.
        /// </summary>
        protected void InitializeComponent()
        {
            ComponentResourceManager component = new ComponentResourceManager(typeof(EditableLabelDateTime_t));
            this.mTheLabel = new Label();
            this.mTheDateTimePicker = new DateTimePicker();
            base.SuspendLayout();
            component.ApplyResources(this.mTheLabel, "mTheLabel");
            Color transparent = Color.Transparent;
            this.mTheLabel.BackColor = transparent;
            this.mTheLabel.Name = "mTheLabel";
            this.mTheLabel.TextChanged += new EventHandler(this.HandleLabelTextChanged);
            this.mTheLabel.MouseLeave += new EventHandler(this.HandleLabelMouseLeave);
            this.mTheLabel.MouseMove += new MouseEventHandler(this.HandleSubControlMouseMove);
            this.mTheLabel.Click += new EventHandler(this.HandleLabelClick);
            this.mTheLabel.MouseDown += new MouseEventHandler(this.HandleSubControlMouseDown);
            this.mTheLabel.MouseUp += new MouseEventHandler(this.HandleSubControlMouseUp);
            this.mTheLabel.MouseEnter += new EventHandler(this.HandleLabelMouseEnter);
            component.ApplyResources(this.mTheDateTimePicker, "mTheDateTimePicker");
            this.mTheDateTimePicker.Format = DateTimePickerFormat.Custom;
            this.mTheDateTimePicker.Name = "mTheDateTimePicker";
            this.mTheDateTimePicker.ShowUpDown = true;
            this.mTheDateTimePicker.MouseMove += new MouseEventHandler(this.HandleSubControlMouseMove);
            this.mTheDateTimePicker.MouseDown += new MouseEventHandler(this.HandleSubControlMouseDown);
            this.mTheDateTimePicker.KeyUp += new KeyEventHandler(this.HandleSpecialKeyUp);
            this.mTheDateTimePicker.LostFocus += new EventHandler(this.HandleDateTimePickerLostFocus);
            this.mTheDateTimePicker.MouseUp += new MouseEventHandler(this.HandleSubControlMouseUp);
            component.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mTheDateTimePicker);
            this.Controls.Add(this.mTheLabel);
            this.DoubleBuffered = true;
            this.Name = "EditableLabelDateTime_t";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected void SwapInDateTimePicker()
        {
            // The picker is made visible before Focus because a hidden control cannot take focus,
            // and focus is what later lets LostFocus end the edit.
            this.mTheDateTimePicker.Visible = true;
            this.mTheLabel.Visible = false;
            this.mTheDateTimePicker.Focus();
        }

        protected void SwapInLabel()
        {
            this.mTheLabel.Visible = true;
            this.mTheDateTimePicker.Visible = false;
        }

        /// <summary>
        /// Return commits the picked date to the label; Escape drops it.
        /// </summary>
        protected void HandleSpecialKeyUp(object aSender, KeyEventArgs aArgs)
        {
            if (aArgs.KeyCode == Keys.Return)
            {
                aArgs.Handled = true;
                // Assigning through the DateTime setter, not just leaving the picker as is,
                // refreshes both the Tag and the label text.
                this.DateTime = this.mTheDateTimePicker.Value;
                this.SwapInLabel();
            }
            else if (aArgs.KeyCode == Keys.Escape)
            {
                aArgs.Handled = true;
                // Reverting first means the hidden picker already holds the label's value the next
                // time editing starts.
                this.RevertPicker();
                this.SwapInLabel();
            }
        }

        /// <summary>
        /// Losing focus drops the edit, as in EditableLabel_t: only Return commits.
        /// </summary>
        protected void HandleDateTimePickerLostFocus(object aSender, EventArgs aArgs)
        {
            // If hiding the picker after a Return commit also reaches this handler, the revert
            // changes nothing, because Tag already holds the committed value.
            this.RevertPicker();
            this.SwapInLabel();
        }

        /// <summary>
        /// The picker goes back to the date the label shows (kept in its Tag).
        /// </summary>
        private void RevertPicker()
        {
            // The type check makes this a no-op until the DateTime setter has stored a value in
            // Tag.
            if (this.mTheLabel.Tag is DateTime)
            {
                this.mTheDateTimePicker.Value = (DateTime)this.mTheLabel.Tag;
            }
        }

        /// <summary>
        /// The null check covers a components container that was never created.
        /// </summary>
        private void FlushUnmanagedProxies()
        {
            this.mBorderPen.Dispose();
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // With disposing true, the pen and components are freed first, and the finally makes
            // sure the base control is disposed even if that throws. With false, only the base
            // runs.
            if (A_0)
            {
                try
                {
                    this.FlushUnmanagedProxies();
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
