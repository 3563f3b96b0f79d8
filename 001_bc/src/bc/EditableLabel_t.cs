/*
 * Shows text in a label that turns into a TextBox for in-place editing. A mouse press on the
 * label, or PerformClick, first raises EditableRequested so listeners can change Editable. Only
 * then does it swap in the text box, and only if editing is allowed. The two swap methods keep
 * IsInEditMode in step and raise EnterEditMode and LeaveEditMode. Return commits the typed text
 * through the Text setter, which raises PropertyChanged for "Text" only on a real change, while
 * Escape or losing focus puts the label's text back into the box. The label's text, font and size
 * are mirrored into the text box and the control, and mouse events from the children are re-raised
 * as this control's own.
 */
namespace bc
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Runtime.ExceptionServices;

    internal partial class EditableLabel_t : UserControl, INotifyPropertyChanged
    {
        // Fields
        private EventHandler EnterEditModeEvent;
        private EventHandler LeaveEditModeEvent;
        private EventHandler EditableRequestedEvent;
        private Container components;
        private TableLayoutPanel mTheLayout;
        private Label mTheLabel;
        private TextBox mTheTextBox;
        /// <summary>
        /// This field hides the inherited BorderStyle property inside the class; the hover handlers
        /// set it and OnPaint reads it.
        /// </summary>
        private BorderStyle BorderStyle;
        private Pen mBorderPen;
        /// <summary>
        /// Size given to the text box when editing starts, used only while the width is nonzero.
        /// </summary>
        private int mFixedEditableWidth;
        private int mFixedEditableHeight;
        private bool mFixedEditableSize;
        private bool mIsEditable;
        /// <summary>
        /// True from SwapInTextBox until SwapInLabel.
        /// </summary>
        private bool mIsEditting;
        private PropertyChangedEventHandler PropertyChangedEvent;

        // Methods
        public EditableLabel_t(string aLabelText) : base()
        {
            // New controls start out editable and not in edit mode.
            this.mFixedEditableSize = false;
            this.mIsEditable = true;
            this.mIsEditting = false;
            bool flag = false;
            try
            {
                this.InitializeComponent();
                Color controlText = SystemColors.ControlText;
                this.mBorderPen = new Pen(controlText);
                // Setting the label text fires HandleLabelTextChanged, which copies the text into
                // the text box, so both start with the same text.
                this.mTheLabel.Text = aLabelText;
                // The fixed editing size defaults to the size left after InitializeComponent
                // applies resources.
                this.mFixedEditableWidth = base.Width;
                this.mFixedEditableHeight = base.Height;
                flag = true;
            }
            finally
            {

                // If any step throws, the half-built control is disposed through the base method.
                // This skips the override, so it never touches a pen that may not exist.
                if (!flag)
                {
                    base.Dispose(true);

                }

            }
        }

        public EditableLabel_t() : base()
        {
            this.mFixedEditableSize = false;
            this.mIsEditable = true;
            this.mIsEditting = false;
            bool flag = false;
            try
            {
                this.InitializeComponent();
                Color controlText = SystemColors.ControlText;
                this.mBorderPen = new Pen(controlText);
                this.mFixedEditableWidth = base.Width;
                this.mFixedEditableHeight = base.Height;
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

        public void PerformClick()
        {
            // Outside edit mode this follows the same path as a mouse press on the label; inside
            // edit mode it only gives focus back to the text box.
            if (!this.mIsEditting)
            {
                // The request is raised before Editable is read, so a handler can allow or refuse
                // this one attempt.
                this.raise_EditableRequested(this, EventArgs.Empty);
                if (this.mIsEditable)
                {
                    this.SwapInTextBox();
                }
            }
            else
            {
                this.mTheTextBox.Focus();
            }
        }

        public  event EventHandler EnterEditMode
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.EnterEditModeEvent = (EventHandler)Delegate.Combine(this.EnterEditModeEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.EnterEditModeEvent = (EventHandler)Delegate.Remove(this.EnterEditModeEvent, value);
            }
        }

        [SpecialName]
        protected void raise_EnterEditMode(object value0, EventArgs value1)
        {
            var expr_13 = this.EnterEditModeEvent;
            if (expr_13 != null)
            {
                expr_13(value0, value1);
            }
        }

        public  event EventHandler LeaveEditMode
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.LeaveEditModeEvent = (EventHandler)Delegate.Combine(this.LeaveEditModeEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.LeaveEditModeEvent = (EventHandler)Delegate.Remove(this.LeaveEditModeEvent, value);
            }
        }

        [SpecialName]
        protected void raise_LeaveEditMode(object value0, EventArgs value1)
        {
            var expr_13 = this.LeaveEditModeEvent;
            if (expr_13 != null)
            {
                expr_13(value0, value1);
            }
        }

        public  event EventHandler EditableRequested
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.EditableRequestedEvent = (EventHandler)Delegate.Combine(this.EditableRequestedEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.EditableRequestedEvent = (EventHandler)Delegate.Remove(this.EditableRequestedEvent, value);
            }
        }

        [SpecialName]
        protected void raise_EditableRequested(object value0, EventArgs value1)
        {
            var expr_13 = this.EditableRequestedEvent;
            if (expr_13 != null)
            {
                expr_13(value0, value1);
            }
        }

        // Properties
        public override string Text
        {
            get
            {
                return this.mTheLabel.Text;
            }
            set
            {
                // Equal text does nothing and raises no PropertyChanged, and a null value throws
                // because Equals is called on it. A change fires the label's TextChanged, which
                // updates the text box and raises TextChanged before PropertyChanged.
                if (!value.Equals(this.mTheLabel.Text))
                {
                    this.mTheLabel.Text = value;
                    this.NotifyPropertyChanged("Text");
                }
            }
        }

        /// <summary>
        /// Only the label auto-sizes; the control follows it through HandleLabelSizeChanged.
        /// </summary>
        public override bool AutoSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mTheLabel.AutoSize;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mTheLabel.AutoSize = value;
            }
        }

        public virtual bool FixedEditableSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mFixedEditableSize;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mFixedEditableSize = value;
            }
        }

        /// <summary>
        /// A width of 0 makes SwapInTextBox leave the text box at its own size, and the height is
        /// then ignored too.
        /// </summary>
        public virtual int FixedEditableWidth
        {
            get
            {
                return this.mFixedEditableWidth;
            }
            set
            {
                this.mFixedEditableWidth = value;
            }
        }

        public virtual int FixedEditableHeight
        {
            get
            {
                return this.mFixedEditableHeight;
            }
            set
            {
                this.mFixedEditableHeight = value;
            }
        }

        public bool Editable
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mIsEditable;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mIsEditable = value;
            }
        }

        /// <summary>
        /// Read-only; only SwapInTextBox and SwapInLabel change it.
        /// </summary>
        public bool IsInEditMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mIsEditting;
            }
        }

        /// <summary>
        /// With Multiline on, HandleTextBoxKeyDown leaves Ctrl+Return to the text box.
        /// </summary>
        public bool Multiline
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mTheTextBox.Multiline;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mTheTextBox.Multiline = value;
            }
        }

        public bool AutoEllipsis
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mTheLabel.AutoEllipsis;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                this.mTheLabel.AutoEllipsis = value;
            }
        }

        public virtual  event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Combine(this.PropertyChangedEvent, value);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.PropertyChangedEvent = (PropertyChangedEventHandler)Delegate.Remove(this.PropertyChangedEvent, value);
            }
        }

        /// <summary>
        /// The field is read once, so the null check and the call use the same delegate list even
        /// if a handler is removed in between.
        /// </summary>
        [SpecialName]
        protected virtual void raise_PropertyChanged(object value0, PropertyChangedEventArgs value1)
        {
            var expr_13 = this.PropertyChangedEvent;
            if (expr_13 != null)
            {
                expr_13(value0, value1);
            }
        }

        protected void NotifyPropertyChanged(string aProperty)
        {
            this.raise_PropertyChanged(this, new PropertyChangedEventArgs(aProperty));
        }

        protected void HandleLabelTextChanged(object aSender, EventArgs aArgs)
        {
            // Keeps the text box in step with the label, so each edit starts from the current
            // text.
            this.mTheTextBox.Text = this.mTheLabel.Text;
            this.OnTextChanged(aArgs);
        }

        protected void HandleLabelSizeChanged(object aSender, EventArgs aArgs)
        {
            // The control takes the label's size, so with AutoSize on it grows and shrinks with
            // the text.
            Size size = this.mTheLabel.Size;
            this.Size = size;
        }

        protected void HandleLabelClick(object aSender, EventArgs aArgs)
        {
            // Editing starts on mouse down in HandleSubControlMouseDown; a click is only
            // re-raised.
            this.OnClick(aArgs);
        }

        protected void HandleLabelMouseEnter(object aSender, EventArgs aArgs)
        {
            // Hovering raises the same request as a press, so the border appears only where
            // editing would be allowed.
            this.raise_EditableRequested(this, EventArgs.Empty);
            if (this.mIsEditable)
            {
                this.BorderStyle = BorderStyle.FixedSingle;
                base.Invalidate();
            }
        }

        protected void HandleLabelMouseLeave(object aSender, EventArgs aArgs)
        {
            this.BorderStyle = BorderStyle.None;
            base.Invalidate();
        }

        protected void HandleLabelFontChanged(object aSender, EventArgs aArgs)
        {
            // The text box gets the label's family and style at a size 1.25 smaller, so 9 becomes
            // 7.75. A label font of 1.25 or less makes the Font constructor throw.
            double single = (double)this.mTheLabel.Font.Size;
            this.mTheTextBox.Font = new Font(this.mTheLabel.Font.FontFamily, (float)single - 1.25f, this.mTheLabel.Font.Style);
        }

        protected void HandleTextBoxLostFocus(object aSender, EventArgs aArgs)
        {
            // Losing focus drops the edit: the box is reset to the label's text, and only Return
            // commits.
            this.mTheTextBox.Text = this.mTheLabel.Text;
            this.SwapInLabel();
        }

        protected void HandleTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            // The same handler is attached to the layout panel, and this check ignores keys while
            // the label is showing.
            if (this.mTheTextBox.Visible)
            {
                if (e.KeyCode == Keys.Return)
                {
                    if (this.Multiline)
                    {
                        // In multiline mode plain Return commits, while Ctrl+Return is left for
                        // the text box.
                        if (!e.Control)
                        {
                            // Handled together with SuppressKeyPress keeps the Return from
                            // reaching the text box.
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            // The text is committed before the swap. If hiding the box then raises
                            // LostFocus, the reset copies back the new label text and nothing is
                            // lost.
                            this.Text = this.mTheTextBox.Text;
                            this.SwapInLabel();
                        }
                    }
                    else
                    {
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        this.Text = this.mTheTextBox.Text;
                        this.SwapInLabel();
                    }
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape restores the label's text in the box without marking the key handled.
                    this.mTheTextBox.Text = this.mTheLabel.Text;
                    this.SwapInLabel();
                }
            }
        }

        protected void HandleSubControlMouseDown(object aSender, MouseEventArgs aArgs)
        {
            // Only presses on the label start editing; presses on the text box or the layout panel
            // are just forwarded.
            if (aSender == this.mTheLabel)
            {
                this.raise_EditableRequested(this, EventArgs.Empty);
                if (this.mIsEditable)
                {
                    this.SwapInTextBox();
                }
            }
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
            if (this.BorderStyle == BorderStyle.FixedSingle)
            {
                // DrawRectangle covers width + 1 pixels, so subtracting 1 keeps the edges inside.
                // A 100 by 20 control gets its border on pixels 0 to 99 and 0 to 19.
                aAargs.Graphics.DrawRectangle(this.mBorderPen, 0, 0, base.Width - 1, base.Height - 1);
            }
        }

        protected override void OnSizeChanged(EventArgs aAargs)
        {
            base.OnSizeChanged(aAargs);
            // Here the base handler runs first and the application hook after it.
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
        }

        /// <summary>
        /// Places the label in row 0 and the text box in row 1 of a table layout. Turning
        /// UseMnemonic off shows an ampersand as typed. The panel also forwards mouse and key
        /// events, so presses between the children still reach this control.
        /// </summary>
        protected void InitializeComponent()
        {
            ComponentResourceManager component = new ComponentResourceManager(typeof(EditableLabel_t));
            this.mTheLabel = new Label();
            this.mTheTextBox = new TextBox();
            TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
            this.mTheLayout = tableLayoutPanel;
            this.mTheLayout.SuspendLayout();
            base.SuspendLayout();
            component.ApplyResources(this.mTheLabel, "mTheLabel");
            this.mTheLabel.AutoEllipsis = true;
            Color transparent = Color.Transparent;
            this.mTheLabel.BackColor = transparent;
            this.mTheLabel.Name = "mTheLabel";
            this.mTheLabel.UseMnemonic = false;
            this.mTheLabel.TextChanged += new EventHandler(this.HandleLabelTextChanged);
            this.mTheLabel.MouseLeave += new EventHandler(this.HandleLabelMouseLeave);
            this.mTheLabel.MouseMove += new MouseEventHandler(this.HandleSubControlMouseMove);
            this.mTheLabel.Click += new EventHandler(this.HandleLabelClick);
            this.mTheLabel.FontChanged += new EventHandler(this.HandleLabelFontChanged);
            this.mTheLabel.MouseDown += new MouseEventHandler(this.HandleSubControlMouseDown);
            this.mTheLabel.MouseUp += new MouseEventHandler(this.HandleSubControlMouseUp);
            this.mTheLabel.SizeChanged += new EventHandler(this.HandleLabelSizeChanged);
            this.mTheLabel.MouseEnter += new EventHandler(this.HandleLabelMouseEnter);
            component.ApplyResources(this.mTheTextBox, "mTheTextBox");
            this.mTheTextBox.Name = "mTheTextBox";
            this.mTheTextBox.MouseMove += new MouseEventHandler(this.HandleSubControlMouseMove);
            this.mTheTextBox.KeyDown += new KeyEventHandler(this.HandleTextBoxKeyDown);
            this.mTheTextBox.MouseDown += new MouseEventHandler(this.HandleSubControlMouseDown);
            this.mTheTextBox.LostFocus += new EventHandler(this.HandleTextBoxLostFocus);
            this.mTheTextBox.MouseUp += new MouseEventHandler(this.HandleSubControlMouseUp);
            component.ApplyResources(this.mTheLayout, "mTheLayout");
            this.mTheLayout.Controls.Add(this.mTheTextBox, 0, 1);
            this.mTheLayout.Controls.Add(this.mTheLabel, 0, 0);
            this.mTheLayout.Name = "mTheLayout";
            this.mTheLayout.MouseUp += new MouseEventHandler(this.HandleSubControlMouseUp);
            this.mTheLayout.MouseMove += new MouseEventHandler(this.HandleSubControlMouseMove);
            this.mTheLayout.MouseDown += new MouseEventHandler(this.HandleSubControlMouseDown);
            this.mTheLayout.KeyDown += new KeyEventHandler(this.HandleTextBoxKeyDown);
            component.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mTheLayout);
            this.DoubleBuffered = true;
            this.Name = "EditableLabel_t";
            this.mTheLayout.ResumeLayout(false);
            this.mTheLayout.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected void SwapInTextBox()
        {
            // With a fixed width set, the text box takes the fixed size and the control only grows
            // to fit it. An 80 by 15 control with 120 by 20 becomes 120 by 20, and a 150 by 15 one
            // becomes 150 by 20.
            if (this.FixedEditableWidth != 0)
            {
                Size size = new Size(this.FixedEditableWidth, this.FixedEditableHeight);
                this.mTheTextBox.Size = size;
                if (base.Height < this.FixedEditableHeight)
                {
                    base.Height = this.FixedEditableHeight;
                }
                if (base.Width < this.FixedEditableWidth)
                {
                    base.Width = this.FixedEditableWidth;
                }
            }
            // The text box is made visible before Focus because a hidden control cannot take
            // focus.
            this.mTheTextBox.Visible = true;
            this.mTheLabel.Visible = false;
            this.mTheTextBox.Focus();
            // The flag is set before EnterEditMode, so its handlers already see IsInEditMode as
            // true.
            this.mIsEditting = true;
            this.raise_EnterEditMode(this, EventArgs.Empty);
        }

        protected void SwapInLabel()
        {
            this.mTheLabel.Visible = true;
            this.mTheTextBox.Visible = false;
            // The control goes back to the label's size, undoing any growth from SwapInTextBox.
            Size size = this.mTheLabel.Size;
            this.Size = size;
            // The flag is cleared before LeaveEditMode, so its handlers see IsInEditMode as false.
            this.mIsEditting = false;
            this.raise_LeaveEditMode(this, EventArgs.Empty);
        }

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
            // The pen and components are freed first, and the finally makes sure the base control
            // is disposed even if that throws.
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
