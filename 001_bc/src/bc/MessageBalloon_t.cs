using System;
using System.Windows.Forms;
using System.Resources;
using System.ComponentModel;
using System.Drawing;

namespace bc
{
    /// <summary>
    /// Balloon that can log a message
    /// </summary>
    internal class MessageBalloon_t : SimpleLayeredForm_t
    {
        /// <summary>
        /// Setter method to set the main text of the balloon and update it.
        /// </summary>
        public string MainText
        {
            // Each setter re-renders at once, so setting both texts renders and blends twice.
            set
            {
                // update
                mMainText.Text = value ;

                // re-render
                Render() ;
                UpdateBlending() ;
            }
        }

        /// <summary>
        /// Setter method to set the sub text of the balloon.
        /// </summary>
        public string SubText
        {
            set
            {
                // update the message
                mSubText.Text = value ;

                // re-render
                Render() ;
                UpdateBlending() ;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageBalloon_t(Form aOwner, string aMainText, string aSubText)
            : base (aOwner)
        {
            // initialize this form
            bool tok = false ;
            // tok stays false if InitializeComponent or a text assignment throws; the finally then
            // disposes the half-built form before the exception leaves the constructor.
            try
            {
                this.InitializeComponent();

                // the balloon takes no input
                this.Enabled = false;

                // set texts
                this.mMainText.Text = aMainText;
                this.mSubText.Text = aSubText;

                // manual initial positioning (controls placed somewhere!)
                this.StartPosition = FormStartPosition.Manual;

                // ok - go!
                tok = true;
            }
            finally
            {
                // check
                if (!tok)
                {
                    // dispose base
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Re-sizes the balloon according to size changes of controls.
        /// </summary>
        /// <param name="aArgs">Arguments of event.</param>
        protected override void OnSizeChanged(System.EventArgs aArgs)
        {
            // event handling of DirectX controls according to size changes
            Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);

            // call base class
            base.OnSizeChanged(aArgs);
        }

        /// <summary>
        /// Create parameters for a layered window that is transparent
        /// for mouse input.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // get data
                CreateParams tParams = base.CreateParams;

                // window style
                tParams.ExStyle |= 0x00080000 ; // set layered window style bit
                // Together with the layered bit, this lets mouse input pass through the balloon to
                // the window underneath.
                tParams.ExStyle |= 0x00000020 ; // transparent for mouse input

                // return params
                return tParams ;
            }
        }

        // initialization of the controls
        private void InitializeComponent()
        {
            // scaling and resources and stuff like that
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageBalloon_t));

            // create controls
            this.mMainText = new System.Windows.Forms.Label();
            this.mSubText = new System.Windows.Forms.Label();
            this.SuspendLayout();

            // for mMainText
            this.mMainText.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mMainText, "mMainText");
            this.mMainText.ForeColor = System.Drawing.Color.White;
            this.mMainText.Name = "mMainText";

            // for sub text
            this.mSubText.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.mSubText, "mSubText");
            this.mSubText.ForeColor = Color.White;
            this.mSubText.Name = "mSubText";

            // for balloon
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.mSubText);
            this.Controls.Add(this.mMainText);
            this.DoubleBuffered = true;
            this.ForeColor = System.Drawing.Color.DarkGray;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageBalloon_t";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;

            // done with init
            this.ResumeLayout(false);
        }

        // controls...
        private Label mMainText = null;	        // main text to display
        private Label mSubText = null;	        // sub text to display

        /// <summary>
        /// No resources of its own; the labels sit in Controls, and disposing the Form disposes its
        /// child controls.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // call base
                base.Dispose(false);
            }
        }
    }
}
