/*
 * A modal dialog that shows the log text and collects the user's email and description. In its
 * default mode Send closes it with OK, the result callers check before submitting. After
 * PromptToEmail, Send instead raises CopyLogClicked and leaves the dialog open. The cancel button
 * closes it with Cancel through its DialogResult.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;

namespace AppLifeCycle
{
  partial class FatalErrorDialog_t :  Form
	{
    /// <summary>
    /// Raised on each Send click, but only in copy mode.
    /// </summary>
    public event EventHandler CopyLogClicked;

    private IContainer components;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label mProblemLabel;
    private System.Windows.Forms.RichTextBox mProblemTextBox;
    private System.Windows.Forms.Label mPleaseFillLabel;
    private System.Windows.Forms.Label mEmailLabel;
    private System.Windows.Forms.TextBox mEmailTextBox;
    private System.Windows.Forms.Label mProblemDescriptionLabel;
    private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    private System.Windows.Forms.Button mSendButton;
    private System.Windows.Forms.Button mNotSendButton;
    private System.Windows.Forms.RichTextBox mProblemDescriptionTxtBox;
    private System.Windows.Forms.LinkLabel mAutomaticSendLabel;
    private bool mCopyMode;
    private ToolTip mToolTip;

    #region Public interface
    public string ProblemText 
    { 
      get
      {
        return mProblemTextBox.Text;
      }
      set
      {
        mProblemTextBox.Text = value;
      }
    }   

    public string UserDescription 
    { 
      get
      {
        return mProblemDescriptionTxtBox.Text;
      }
    }  

    public string UserEmail 
    { 
      get
      {
        return mEmailTextBox.Text;
      }
      set
      {
        mEmailTextBox.Text = value;
      }
    }

    /// <summary>
    /// Copy mode: Send copies the log, which the user then mails to aEmail.
    /// </summary>
    public void PromptToEmail(string aEmail)
    {
      // Call before ShowDialog; the mode can't be switched back.
      mCopyMode = true;
      mSendButton.Text = "Copy log";
      mPleaseFillLabel.Text = String.Format("Please copy the log and email it to {0}.", aEmail);
    }
    #endregion

    public FatalErrorDialog_t(string aPartNumber)
    {
      InitializeComponent();
      // The title from the resources is a format string: {0} becomes the part number, so a title
      // with a stray brace would throw a FormatException.
      Text = String.Format(Text, aPartNumber);
      flowLayoutPanel1.Dock = DockStyle.Fill;
      flowLayoutPanel1.FlowDirection = FlowDirection.TopDown;
      flowLayoutPanel1.WrapContents = false;
      tableLayoutPanel1.AutoSize = true;
      // Every control in the flow panel, the button table included, is made 460 wide so it fits
      // the 480-wide client area set below.
      foreach (Control aControl in flowLayoutPanel1.Controls)
      {
        aControl.Width = 460;
      }
      ClientSize = new System.Drawing.Size(480, 390);
    }

    private void Destroy()
    {
      if (components != null)
      {
        components.Dispose();
      }
    }

    /// <summary>
		/// Required designer method for initialization; do not modify.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FatalErrorDialog_t));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.mSendButton = new System.Windows.Forms.Button();
      this.mNotSendButton = new System.Windows.Forms.Button();
      this.mProblemLabel = new System.Windows.Forms.Label();
      this.mProblemTextBox = new System.Windows.Forms.RichTextBox();
      this.mPleaseFillLabel = new System.Windows.Forms.Label();
      this.mEmailLabel = new System.Windows.Forms.Label();
      this.mEmailTextBox = new System.Windows.Forms.TextBox();
      this.mProblemDescriptionLabel = new System.Windows.Forms.Label();
      this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
      this.mAutomaticSendLabel = new System.Windows.Forms.LinkLabel();
      this.mProblemDescriptionTxtBox = new System.Windows.Forms.RichTextBox();
      this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
      this.tableLayoutPanel1.SuspendLayout();
      this.flowLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.mSendButton, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.mNotSendButton, 1, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // mSendButton
      // 
      resources.ApplyResources(this.mSendButton, "mSendButton");
      this.mSendButton.Name = "mSendButton";
      this.mToolTip.SetToolTip(this.mSendButton, resources.GetString("mSendButton.ToolTip"));
      this.mSendButton.UseVisualStyleBackColor = true;
      this.mSendButton.Click += new System.EventHandler(this.HandleSendClick);
      // 
      // mNotSendButton
      // 
      resources.ApplyResources(this.mNotSendButton, "mNotSendButton");
      this.mNotSendButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mNotSendButton.Name = "mNotSendButton";
      this.mToolTip.SetToolTip(this.mNotSendButton, resources.GetString("mNotSendButton.ToolTip"));
      this.mNotSendButton.UseVisualStyleBackColor = true;
      // 
      // mProblemLabel
      // 
      resources.ApplyResources(this.mProblemLabel, "mProblemLabel");
      this.mProblemLabel.Name = "mProblemLabel";
      // 
      // mProblemTextBox
      // 
      resources.ApplyResources(this.mProblemTextBox, "mProblemTextBox");
      this.mProblemTextBox.Name = "mProblemTextBox";
      // 
      // mPleaseFillLabel
      // 
      resources.ApplyResources(this.mPleaseFillLabel, "mPleaseFillLabel");
      this.mPleaseFillLabel.Name = "mPleaseFillLabel";
      // 
      // mEmailLabel
      // 
      resources.ApplyResources(this.mEmailLabel, "mEmailLabel");
      this.mEmailLabel.Name = "mEmailLabel";
      // 
      // mEmailTextBox
      // 
      resources.ApplyResources(this.mEmailTextBox, "mEmailTextBox");
      this.mEmailTextBox.Name = "mEmailTextBox";
      // 
      // mProblemDescriptionLabel
      // 
      resources.ApplyResources(this.mProblemDescriptionLabel, "mProblemDescriptionLabel");
      this.mProblemDescriptionLabel.Name = "mProblemDescriptionLabel";
      // 
      // flowLayoutPanel1
      // 
      resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
      this.flowLayoutPanel1.Controls.Add(this.mProblemLabel);
      this.flowLayoutPanel1.Controls.Add(this.mProblemTextBox);
      this.flowLayoutPanel1.Controls.Add(this.mAutomaticSendLabel);
      this.flowLayoutPanel1.Controls.Add(this.mPleaseFillLabel);
      this.flowLayoutPanel1.Controls.Add(this.mEmailLabel);
      this.flowLayoutPanel1.Controls.Add(this.mEmailTextBox);
      this.flowLayoutPanel1.Controls.Add(this.mProblemDescriptionLabel);
      this.flowLayoutPanel1.Controls.Add(this.mProblemDescriptionTxtBox);
      this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel1);
      this.flowLayoutPanel1.Name = "flowLayoutPanel1";
      // 
      // mAutomaticSendLabel
      // 
      resources.ApplyResources(this.mAutomaticSendLabel, "mAutomaticSendLabel");
      this.mAutomaticSendLabel.Name = "mAutomaticSendLabel";
      // 
      // mProblemDescriptionTxtBox
      // 
      resources.ApplyResources(this.mProblemDescriptionTxtBox, "mProblemDescriptionTxtBox");
      this.mProblemDescriptionTxtBox.Name = "mProblemDescriptionTxtBox";
      // 
      // FatalErrorDialog_t
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.flowLayoutPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FatalErrorDialog_t";
      this.ShowIcon = false;
      this.tableLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.ResumeLayout(false);
      this.flowLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

		}

    private void HandleSendClick(object sender, EventArgs e)
    {
      if(mCopyMode)
      {
        // Copying the delegate first means a handler removed on another thread can't leave a null
        // to invoke.
        EventHandler aHandler = CopyLogClicked;
        if (aHandler != null)
        {
          aHandler(sender, e);
        }
      }
      else
      {
        DialogResult = DialogResult.OK;
        this.Close();
      }
    }

    #region IDisposable Members

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aNormalDestruction)
    {
      // The finally block makes the base form dispose even if disposing the components throws.
      if (aNormalDestruction)
      {
        try
        {
          Destroy();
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
    
    #endregion
  }
}
