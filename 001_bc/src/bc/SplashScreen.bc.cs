using System;
using System.Threading;
using System.Windows.Forms;

namespace bc
   {
   internal partial class SplashScreen_t : SimpleLayeredForm_t
      {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.Timer mTimer;
      private System.Windows.Forms.Label mCopyright;

      /// <summary>
      /// The fade runs only on Win32NT with a major version of 6 or higher. Any other platform, or
      /// an older version, closes the form immediately.
      /// </summary>
      public void CustomClose ()
         {
         if ( Environment . OSVersion . Platform  ==  PlatformID . Win32NT
         &&   Environment . OSVersion . Version . Major >= 6 )
            mTimer . Enabled = true ;
         else
            Close () ;
         }

      public SplashScreen_t ( System.Windows.Forms.Form aOwner )
         : base ( aOwner )
         {
         InitializeComponent () ;
         }

      private void abcg ()
         {
         if ( components != null )
            components . Dispose () ;
         }

      private void InitializeComponent ()
         {
         components                       = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreen_t));
         // The timer is created with the components container, so disposing components in abcg
         // also disposes the timer.
         mTimer                           = new System.Windows.Forms.Timer(components);
         mCopyright                       = new System.Windows.Forms.Label();
         SuspendLayout();
         // 
         // mTimer
         // 
         mTimer.Interval                  = 10;
         mTimer.Tick                      += new System.EventHandler(this.HandleTimerTick);
         // 
         // mCopyright
         // 
         mCopyright.BackColor             = System.Drawing.Color.Black;
         mCopyright.Font                  = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) (0));
         mCopyright.Location              = new System.Drawing.Point(100, 321);
         mCopyright.Name                  = "mCopyright";
         mCopyright.Size                  = new System.Drawing.Size(280, 16);
         mCopyright.TabIndex              = 0;
         mCopyright.Text                  = "##Copyright##";
         // 
         // SplashScreen_t
         // 
         AutoScaleDimensions              = new System.Drawing.SizeF(6F, 13F);
         AutoScaleMode                    = System.Windows.Forms.AutoScaleMode.Font;
         BackgroundImage                  = ((System.Drawing.Image) (resources.GetObject("$this.BackgroundImage")));
         BackgroundImageLayout            = System.Windows.Forms.ImageLayout.None;
         ClientSize                       = new System.Drawing.Size(420, 365);
         ControlBox                       = false;
         Controls.Add(mCopyright);
         ForeColor                        = System.Drawing.Color.DarkGray;
         FormBorderStyle                  = System.Windows.Forms.FormBorderStyle.None;
         MaximizeBox                      = false;
         MinimizeBox                      = false;
         Name                             = "SplashScreen_t";
         ShowIcon                         = false;
         ShowInTaskbar                    = false;
         ResumeLayout(false);
         PerformLayout();
         }

      /// <summary>
      /// Each tick lowers Alpha by 4 while it is above 8, so the byte never wraps below zero; the
      /// smallest value after a step is 5. Starting from 255, 62 ticks bring it to 7, and the 63rd
      /// tick stops the timer and closes the form, about 0.63 s at the nominal interval.
      /// </summary>
      private void HandleTimerTick ( object aSender , EventArgs aArgs )
         {
         if ( Alpha  >  8 )
            Alpha                         = ( byte ) ( Alpha - 4 ) ;
         else
            {
            // The timer is stopped before Close, so no further tick runs against the closing form.
            mTimer . Enabled              = false ;
            Close () ;
            }
         }

      /// <summary>
      /// The finally makes sure the base layered form is disposed even if abcg throws.
      /// </summary>
      protected override void Dispose ( bool aDisposing )
         {
         if ( aDisposing )
            {
            try
               {
               abcg () ;
               }
            finally
               {
               base . Dispose ( true ) ;
               }
            }
         else
            base . Dispose ( false ) ;
         }
      }
   }
