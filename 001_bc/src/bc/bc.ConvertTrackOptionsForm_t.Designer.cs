using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
    internal partial class ConvertTrackOptionsForm_t : BaseAppForm_t
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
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
            {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConvertTrackOptionsForm_t));
            this.mError = new System.Windows.Forms.ErrorProvider(this.components);
            this.mMaxPointsText = new System.Windows.Forms.TextBox();
            this.mOK = new System.Windows.Forms.Button();
            this.mCancel = new System.Windows.Forms.Button();
            this.mAutoCheck = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label theInstructionsLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.mError)).BeginInit();
            this.SuspendLayout();
            // 
            // theInstructionsLabel
            // 
            resources.ApplyResources(theInstructionsLabel, "theInstructionsLabel");
            theInstructionsLabel.Name = "theInstructionsLabel";
            // 
            // mError
            // 
            this.mError.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.mError.ContainerControl = this;
            // 
            // mMaxPointsText
            // 
            resources.ApplyResources(this.mMaxPointsText, "mMaxPointsText");
            this.mMaxPointsText.Name = "mMaxPointsText";
            // 
            // mOK
            // 
            resources.ApplyResources(this.mOK, "mOK");
            this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.mOK.Name = "mOK";
            this.mOK.UseVisualStyleBackColor = true;
            // 
            // mCancel
            // 
            resources.ApplyResources(this.mCancel, "mCancel");
            this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.mCancel.Name = "mCancel";
            this.mCancel.UseVisualStyleBackColor = true;
            // 
            // mAutoCheck
            // 
            resources.ApplyResources(this.mAutoCheck, "mAutoCheck");
            this.mAutoCheck.Name = "mAutoCheck";
            this.mAutoCheck.UseVisualStyleBackColor = true;
            this.mAutoCheck.CheckedChanged += new System.EventHandler(this.HandleAutoCheckedChanged);
            // 
            // ConvertTrackOptionsForm_t
            // 
            resources.ApplyResources(this, "$this");
            this.AcceptButton = this.mOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.mCancel;
            this.Controls.Add(this.mAutoCheck);
            this.Controls.Add(this.mCancel);
            this.Controls.Add(this.mOK);
            this.Controls.Add(this.mMaxPointsText);
            this.Controls.Add(theInstructionsLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConvertTrackOptionsForm_t";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.HandleFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.mError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
