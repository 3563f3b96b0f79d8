/*
 * Modal dialog that collects an unlock code and a comment, which are read back through Code and
 * Comment after OK. While the dialog is open it listens to UnlockEvents_t. If the unlock codes
 * change, it closes itself with Cancel, and it stops listening when it closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{       
    internal partial class AddUnlockCode_t : BaseAppForm_t
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.TextBox mCode;
        private System.Windows.Forms.TextBox mComment;
        private System.Windows.Forms.Button mOK;
        private System.Windows.Forms.Button mCancel;

    
		
    	/// <summary>
    	/// The owner form goes to BaseAppForm_t before the controls are built.
    	/// </summary>
    	public AddUnlockCode_t(System.Windows.Forms.Form aOwner) : base(aOwner)
		{
            InitializeComponent();
		}

        #region public methods

        /// <summary>
        /// Returns the text box contents exactly as typed, with no trimming or validation.
        /// </summary>
        public String Code
        {
            get
            {
                return mCode.Text;
            }
        }

        public String Comment
        {
            get
            {
                return mComment.Text;
            }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddUnlockCode_t));
            this.mCode = new System.Windows.Forms.TextBox();
            this.mComment = new System.Windows.Forms.TextBox();
            this.mOK = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            Label theCodeLabel = new System.Windows.Forms.Label();
            Label theCommentLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // theCodeLabel
            // 
            resources.ApplyResources(theCodeLabel, "theCodeLabel");
            theCodeLabel.Name = "theCodeLabel";
            // 
            // theCommentLabel
            // 
            resources.ApplyResources(theCommentLabel, "theCommentLabel");
            theCommentLabel.Name = "theCommentLabel";
            // 
            // mCode
            // 
            resources.ApplyResources(this.mCode, "mCode");
            this.mCode.Name = "mCode";
            // 
            // mComment
            // 
            resources.ApplyResources(this.mComment, "mComment");
            this.mComment.Name = "mComment";
            // 
            // mOK
            // 
            this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.mOK, "mOK");
            this.mOK.Name = "mOK";
            this.mOK.UseVisualStyleBackColor = true;
            // 
            // mCancel
            // 
            this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.mCancel, "mCancel");
            this.mCancel.Name = "mCancel";
            this.mCancel.UseVisualStyleBackColor = true;
            // 
            // AddUnlockCode_t
            // 
            this.AcceptButton = this.mOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancel;
            this.Controls.Add(this.mCancel);
            this.Controls.Add(this.mOK);
            this.Controls.Add(this.mComment);
            this.Controls.Add(theCommentLabel);
            this.Controls.Add(this.mCode);
            this.Controls.Add(theCodeLabel);
            this.Name = "AddUnlockCode_t";
            this.SizeGripStyle =  SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.Load += new System.EventHandler(this.HandleFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Subscribing on Load rather than in the constructor pairs it with the FormClosing
        /// unsubscribe, so only a shown dialog stays registered with the singleton.
        /// </summary>
        private void HandleFormLoad(object aSender, System.EventArgs aArgs)
        {
            UnlockEvents_t.Instance.UnlockCodesUpdated += new UnlockUpdateHandler_t(HandleUnlockCodesChanged);
        }

        /// <summary>
        /// Setting Cancel before closing means a caller that checks for OK ignores any code typed
        /// before the update.
        /// </summary>
        private void HandleUnlockCodesChanged()
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void HandleFormClosing(object aSender, FormClosingEventArgs aArgs)
        {
            // Mirrors HandleFormLoad: a closed dialog stops following code updates.
            UnlockEvents_t.Instance.UnlockCodesUpdated -= new UnlockUpdateHandler_t(HandleUnlockCodesChanged);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose( bool disposing )
        {
            // On the disposing path, the finally block ensures the base form is disposed even if
            // disposing components throws.
            if( disposing )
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
            {
                base.Dispose(disposing);
            }
        }

    } // class
} // namespace
