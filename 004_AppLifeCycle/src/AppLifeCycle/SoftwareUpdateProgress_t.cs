/*
 * A small modal form with two labels and a cancel button laid out in one table. Cancel closes it
 * with DialogResult.Cancel, while the code waiting on it closes it with OK once the update status
 * settles.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Dorleren;
using System.Runtime.ExceptionServices;

namespace AppLifeCycle
{
  partial class SoftwareUpdateProgress_t : Form
  {
    /// <summary>
    /// Required designer variable for form locations.
    /// </summary>
    private Container components = null;

    private Label mLabel1;
    private Label mLabel2;
    private Button mCancelButton;

    public SoftwareUpdateProgress_t()
    {
      InitializeComponent();
      // Controls[0] is the table layout, the only control InitializeComponent adds to the form.
      Controls[0].Dock = DockStyle.Fill;
      mLabel1.AutoSize = true;
      mLabel2.AutoSize = true;
      ClientSize = new Size(320, 90);
    }

    #region IDisposable Members

    private void Destroy()
    {
      Container temp = components;
      if (temp != null)
      {
        temp.Dispose();
      }
    }
    #endregion


    protected void InitializeComponent()
    {
      System.Windows.Forms.TableLayoutPanel theLayout;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoftwareUpdateProgress_t));
      this.mCancelButton = new System.Windows.Forms.Button();
      this.mLabel1 = new System.Windows.Forms.Label();
      this.mLabel2 = new System.Windows.Forms.Label();
      theLayout = new System.Windows.Forms.TableLayoutPanel();
      theLayout.SuspendLayout();
      this.SuspendLayout();
      // 
      // theLayout
      // 
      resources.ApplyResources(theLayout, "theLayout");
      theLayout.Controls.Add(this.mCancelButton, 0, 2);
      theLayout.Controls.Add(this.mLabel1, 0, 0);
      theLayout.Controls.Add(this.mLabel2, 0, 1);
      theLayout.Name = "theLayout";
      // 
      // mCancelButton
      // 
      resources.ApplyResources(this.mCancelButton, "mCancelButton");
      this.mCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.mCancelButton.Name = "mCancelButton";
      this.mCancelButton.UseVisualStyleBackColor = true;
      // 
      // mLabel1
      // 
      resources.ApplyResources(this.mLabel1, "mLabel1");
      this.mLabel1.Name = "mLabel1";
      // 
      // mLabel2
      // 
      resources.ApplyResources(this.mLabel2, "mLabel2");
      this.mLabel2.Name = "mLabel2";
      // 
      // SoftwareUpdateProgress_t
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(theLayout);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SoftwareUpdateProgress_t";
      this.ShowIcon = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      theLayout.ResumeLayout(false);
      theLayout.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #region IDisposable Members

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aNormalDestruction)
    {
      if (aNormalDestruction)
      {
        // The finally makes the base form dispose even if Destroy throws.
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
        // free native resources
        base.Dispose(false);
      }

    }
    #endregion
  }
}
