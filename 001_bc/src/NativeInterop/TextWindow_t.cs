/*
 * A read-only text dialog with one OK button; the constructor sets its owner form, title and icon.
 */
using System;
using System.Windows.Forms;

namespace NativeInterop
{
  public class TextWindow_t : Form
  {
    public TextWindow_t (Form aOwner, String aTitle, System.Drawing.Icon aIcon)
    {
      // Stays true until every setup step has run, so the finally block disposes the half-built
      // form if any step throws. The exception still propagates to the caller.
      Boolean DisposeForm = true;
      try
      {
        InitializeComponent();

        Owner = aOwner;
        base.Text = aTitle;
        Icon = aIcon;

        DisposeForm = false;
      }
      finally
      {
        if (DisposeForm)
        {
          base.Dispose(true);
        }
      }
    }
    /// <summary>
    /// Reads and writes the rich text box's plain text directly.
    /// </summary>
    public String DisplayText
    {
      get { return mText.Text; }
      set { mText.Text = value; }
    }
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
    protected override void Dispose(bool disposing)
    {
		    if( disposing )
		    {
			    if(components != null)
			    {
				    components.Dispose();
          }
		  }
      base.Dispose( disposing );
    }
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
    protected void InitializeComponent()
		{
      this.mOK = new System.Windows.Forms.Button();
      this.mText = new System.Windows.Forms.RichTextBox();
      this.SuspendLayout();
      // 
      // mOK
      // 
      this.mOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.mOK.Location = new System.Drawing.Point(138, 229);
      this.mOK.Name = "mOK";
      this.mOK.Size = new System.Drawing.Size(75, 23);
      this.mOK.TabIndex = 0;
      this.mOK.Text = "OK";
      this.mOK.UseVisualStyleBackColor = true;
      // 
      // mText
      // 
      this.mText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.mText.BackColor = System.Drawing.SystemColors.Window;
      this.mText.Location = new System.Drawing.Point(12, 12);
      this.mText.MaxLength = 64000;
      this.mText.Name = "mText";
      this.mText.ReadOnly = true;
      this.mText.Size = new System.Drawing.Size(326, 200);
      this.mText.TabIndex = 1;
      this.mText.Text = "";
      // 
      // TextWindow_t
      // 
      this.AcceptButton = this.mOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.mOK;
      this.ClientSize = new System.Drawing.Size(350, 264);
      this.Controls.Add(this.mText);
      this.Controls.Add(this.mOK);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TextWindow_t";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "TextWindow_t";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private Button mOK;
    private RichTextBox mText;
    private System.ComponentModel.Container components;
  }
}
