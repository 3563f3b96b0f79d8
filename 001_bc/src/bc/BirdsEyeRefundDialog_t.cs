/*
 * A modal dialog that asks for a refund of one overlay purchase through a native overlay factory.
 * The constructor creates the factory, an empty client handle and a private copy of the overlay
 * id, each wrapped in a handle. Dispose releases these in the reverse order of creation, after the
 * form itself. Clicking the refund button hides all three buttons, shows the wait panel, ends the
 * factory's session and sends the request. If the request cannot be sent, the wait panel is
 * replaced by a message and OK. Cancel and OK close the dialog through their DialogResult values.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.ExceptionServices;

using NativeInterop;
using gdb;

namespace bc
{
   /// <summary>
   /// Provide the user with the indication they will be
   /// issued a refund for this purchase
   /// </summary>
   internal partial class BirdsEyeRefundDialog_t : BaseAppForm_t
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Button mCancel;
      private System.Windows.Forms.Button mOK;
      private System.Windows.Forms.Button mRequestRefund;
      private System.Windows.Forms.Label mStatusLabel;
      private System.Windows.Forms.TableLayoutPanel mPleaseWaitLayout;

      /// <summary>
      /// These handles own the native objects; being readonly, they stay the same until Dispose
      /// releases them.
      /// </summary>
      private readonly OverlayFactoryHandle mOverlayFactory;
      private readonly OverlayFactoryClientHandle mFactoryClient;
      private readonly JnxOverlayDataIdHandle mJnxOverlayId;

      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(BirdsEyeRefundDialog_t));
         this.mRequestRefund = new System.Windows.Forms.Button();
         this.mCancel = new System.Windows.Forms.Button();
         this.mOK = new System.Windows.Forms.Button();
         this.mStatusLabel = new System.Windows.Forms.Label();
         this.mPleaseWaitLayout = new System.Windows.Forms.TableLayoutPanel();
         TableLayoutPanel tableLayoutPanel2;
         TableLayoutPanel tableLayoutPanel1;
         TableLayoutPanel theMainLayout;
         ProgressBar theProgressBar;
         Label theStatusLabel;

         tableLayoutPanel2 = new TableLayoutPanel();
         tableLayoutPanel1 = new TableLayoutPanel();
         theMainLayout = new TableLayoutPanel();
         theProgressBar = new ProgressBar();
         theStatusLabel = new Label();
         tableLayoutPanel2.SuspendLayout();
         tableLayoutPanel1.SuspendLayout();
         this.mPleaseWaitLayout.SuspendLayout();
         theMainLayout.SuspendLayout();
         SuspendLayout();
         // 
         // tableLayoutPanel2
         // 
         resources.ApplyResources(tableLayoutPanel2, "theTableLayoutPanel2");
         tableLayoutPanel2.Controls.Add(this.mRequestRefund, 0, 0);
         tableLayoutPanel2.Controls.Add(this.mCancel, 2, 0);
         tableLayoutPanel2.Controls.Add(this.mOK, 1, 0);
         tableLayoutPanel2.Name = "theTableLayoutPanel2";
         // 
         // mRequestRefund
         // 
         resources.ApplyResources(this.mRequestRefund, "mRequestRefund");
         this.mRequestRefund.Name = "mRequestRefund";
         this.mRequestRefund.UseVisualStyleBackColor = true;
         this.mRequestRefund.Click += new System.EventHandler(this.HandleRefundClick);
         // 
         // mCancel
         // 
         resources.ApplyResources(this.mCancel, "mCancel");
         this.mCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.mCancel.Name = "mCancel";
         this.mCancel.UseVisualStyleBackColor = true;
         // 
         // mOK
         // 
         this.mOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         resources.ApplyResources(this.mOK, "mOK");
         this.mOK.Name = "mOK";
         this.mOK.UseVisualStyleBackColor = true;
         // 
         // theProgressBar
         // 
         resources.ApplyResources(theProgressBar, "theProgressBar");
         theProgressBar.MarqueeAnimationSpeed = 25;
         theProgressBar.Name = "theProgressBar";
         theProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
         // 
         // theStatusLabel
         // 
         resources.ApplyResources(theStatusLabel, "theStatusLabel");
         theStatusLabel.MaximumSize = new System.Drawing.Size(344, 0);
         theStatusLabel.Name = "theStatusLabel";
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
         tableLayoutPanel1.Controls.Add(this.mStatusLabel, 0, 1);
         tableLayoutPanel1.Controls.Add(this.mPleaseWaitLayout, 0, 0);
         tableLayoutPanel1.MinimumSize = new System.Drawing.Size(331, 100);
         tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // mStatusLabel
         // 
         resources.ApplyResources(this.mStatusLabel, "mStatusLabel");
         this.mStatusLabel.MaximumSize = new System.Drawing.Size(320, 0);
         this.mStatusLabel.Name = "mStatusLabel";
         // 
         // mPleaseWaitLayout
         // 
         resources.ApplyResources(this.mPleaseWaitLayout, "mPleaseWaitLayout");
         this.mPleaseWaitLayout.Controls.Add(theProgressBar, 0, 1);
         this.mPleaseWaitLayout.Controls.Add(theStatusLabel, 0, 0);
         this.mPleaseWaitLayout.Name = "mPleaseWaitLayout";
         // 
         // theMainLayout
         // 
         resources.ApplyResources(theMainLayout, "theMainLayout");
         theMainLayout.Controls.Add(tableLayoutPanel2, 0, 1);
         theMainLayout.Controls.Add(tableLayoutPanel1, 0, 0);
         theMainLayout.Name = "theMainLayout";
         // 
         // $this
         // 
         this.AcceptButton = this.mRequestRefund;
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.CancelButton = this.mCancel;
         this.Controls.Add(theMainLayout);
         this.Name = "BirdsEyeRefundDialog_t";
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         tableLayoutPanel2.ResumeLayout(false);
         tableLayoutPanel2.PerformLayout();
         tableLayoutPanel1.ResumeLayout(false);
         tableLayoutPanel1.PerformLayout();
         this.mPleaseWaitLayout.ResumeLayout(false);
         this.mPleaseWaitLayout.PerformLayout();
         theMainLayout.ResumeLayout(false);
         theMainLayout.PerformLayout();
         ResumeLayout(false);
         PerformLayout();
      }

      /// <summary>
      /// Offers the refund of the overlay aOverlayDataId names; the dialog keeps a copy of the id.
      /// </summary>
      public unsafe BirdsEyeRefundDialog_t(Form aOwner, JnxOverlayDataId_t* aOverlayDataId)
         : base(aOwner)
      {
         mOverlayFactory = new OverlayFactoryHandle(Module1.CreateOverlayFactory());
         // The client handle starts out empty.
         mFactoryClient = new OverlayFactoryClientHandle(null);
         // The id is copied so the caller's pointer only has to stay valid during this
         // constructor.
         mJnxOverlayId = new JnxOverlayDataIdHandle(Module1.CopyJnxOverlayDataId(aOverlayDataId));
         InitializeComponent();
      }

      /// <summary>
      /// Starts a fresh session and asks for the refund while the wait panel shows; a request that
      /// cannot be sent shows the failure and the OK button.
      /// </summary>
      private unsafe void RestartSession()
      {
         // The wait panel is shown before the request, and with all buttons hidden, including
         // Cancel, the request cannot be sent twice.
         ShowProgressLayout();
         EndSession();
         // A false return means the request was not sent. A true return leaves the wait panel
         // showing.
         if (!Module1.OverlayFactoryRequestRefund(mOverlayFactory.op_MemberSelection(), JnxOverlayDataIdHandle.op_PointerDereference(mJnxOverlayId)))
         {
            mPleaseWaitLayout.Visible = false;
            mStatusLabel.Text = "The refund could not be requested. Please try again later.";
            mStatusLabel.Visible = true;
            mOK.Visible = true;
         }
      }

      private void DisposeManagedResources()
      {
         if (components != null)
         {
            components.Dispose();
         }
      }

      private unsafe void EndSession()
      {
         Module1.EndBirdsEyeSession(mOverlayFactory.op_MemberSelection());
      }

      private void ShowProgressLayout()
      {
         mPleaseWaitLayout.Visible = true;
         mStatusLabel.Visible = false;
         mRequestRefund.Visible = false;
         mOK.Visible = false;
         mCancel.Visible = false;
      }

      private void HandleRefundClick(object sender, EventArgs e)
      {
         RestartSession();
      }

      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            try
            {
               DisposeManagedResources();
            }
            finally
            {
               try
               {
                  // The nested finally blocks make sure each native handle is disposed even if an
                  // earlier step throws. The form goes first, then the id, the client and the
                  // factory.
                  base.Dispose(disposing);
               }
               finally
               {
                  try
                  {
                     ((IDisposable)mJnxOverlayId).Dispose();
                  }
                  finally
                  {
                     try
                     {
                        ((IDisposable)mFactoryClient).Dispose();
                     }
                     finally
                     {
                        ((IDisposable)mOverlayFactory).Dispose();
                     }
                  }
               }
            }
         }
         else
         {
            // On the finalizer path only the base is called; the native handles are not touched
            // here.
            base.Dispose(false);
         }
      }
   }
}
