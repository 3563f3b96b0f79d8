/*
 * Shows a message in a bordered panel with an OK button. Clicking OK sets DialogResult to OK,
 * which closes the form when it is shown with ShowDialog. The constructor disposes the form itself
 * if building the controls fails.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using TaskUI;
using geo;
using NativeInterop;
using Standard;

namespace bc
{
    internal class DeviceFileErrorsDialog_t : BaseAppForm_t
    {
        private TableLayoutPanel mMainLayout;
        
        private Button mOkButton;
        
        private Panel mMessagePanel;
        
        private Label mMessageLabel;
        
        private IContainer components;
        
        public DeviceFileErrorsDialog_t(Form aOwner) : base(aOwner)
        {
            // The flag lets the finally block tell success from an exception. If
            // InitializeComponent throws, the partly built form is disposed before the exception
            // continues upward.
            bool theInitialized = false;
            try
            {
                InitializeComponent();
                theInitialized = true;
            }
            finally
            {
                if (!theInitialized)
                {
                    base.Dispose(true);
                }
            }
        }
        
        public string Message
        {
            set
            {
                mMessageLabel.Text = value;
            }
            get
            {
                return mMessageLabel.Text;
            }
        }
        
        private void DisposeComponents()
        {
            IContainer container = components;
            
            if (container != null)
            {
                container.Dispose();
            }
        }

        /// <summary>
        /// Puts the message panel in column 1, row 0 and the OK button in column 1, row 1 of
        /// mMainLayout. The rest comes from resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeviceFileErrorsDialog_t));
            mMainLayout = new TableLayoutPanel();
            mOkButton = new Button();
            mMessagePanel = new Panel();
            mMessageLabel = new Label();
            mMainLayout.SuspendLayout();
            mMessagePanel.SuspendLayout();
            this.SuspendLayout();
            //
            // mMainLayout
            //
            resources.ApplyResources(mMainLayout, "mMainLayout");
            mMainLayout.Controls.Add(mOkButton, 1, 1);
            mMainLayout.Controls.Add(mMessagePanel, 1, 0);
            mMainLayout.Name = "mMainLayout";
            //
            // mOkButton
            //
            resources.ApplyResources(mOkButton, "mOkButton");
            mOkButton.Name = "mOkButton";
            mOkButton.UseVisualStyleBackColor = true;
            mOkButton.Click += this.HandleOkButtonClicked;
            //
            // mMessagePanel
            //
            resources.ApplyResources(mMessagePanel, "mMessagePanel");
            mMessagePanel.BorderStyle = BorderStyle.FixedSingle;
            mMessagePanel.Controls.Add(mMessageLabel);
            mMessagePanel.Name = "mMessagePanel";
            //
            // mMessageLabel
            //
            resources.ApplyResources(mMessageLabel, "mMessageLabel");
            mMessageLabel.Name = "mMessageLabel";
            //
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            ((Form)this).BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(mMainLayout);
            this.ForeColor = Color.Black;
            this.Name = "DeviceFileErrorsDialog_t";
            SizeGripStyle = SizeGripStyle.Hide;
            mMainLayout.ResumeLayout(false);
            mMessagePanel.ResumeLayout(false);
            mMessagePanel.PerformLayout();
            this.ResumeLayout(false);
        }
        
        private void HandleOkButtonClicked(object aSender, EventArgs aArgs)
        {
            // On a form shown modally, setting DialogResult closes it and hands OK back to the
            // caller.
            DialogResult = DialogResult.OK;
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // components may be null, and DisposeComponents checks for that.
                    DisposeComponents();
                }
                finally
                {
                    // Runs even if DisposeComponents throws.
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
