/*
 * Hosts an AdventureDetails_t in an auto-sizing control and carries a PositionTag_t along with a
 * PositionChanged event. HandlePositionChanged passes an incoming notification on as this
 * control's own PositionChanged, keeping the original sender. Dispose runs ReleaseResources only
 * on an explicit dispose and calls the base in every case.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using fnd;
using AdventureResult_t = fnd.AdventureResult_t;
using bc;

namespace BaseCamp.Client
{
    internal partial class AdventureProperties_t : UserControl, PositionableIntf_t
    {
        // Required designer variable.
        private IContainer components;
        private AdventureDetails_t mDetails;
        unsafe private AdventureResult_t* mAdventureResult;
        #region Positionable Implementation
        
        /// <summary>
        /// Stored and returned by Position with no check; setting it raises no event.
        /// </summary>
        private PositionTag_t mPosition;
        
        // Events.
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public virtual event EventHandler PositionChanged;
        
        // Properties
        public virtual PositionTag_t Position
        {
            get
            {
                return this.mPosition;
            }
            set
            {
                this.mPosition = value;
            }
        }
        
        // Event Raisers
        protected virtual void raise_PositionChanged(Object value0, EventArgs value1)
        {
            // Copying the delegate to a local means an unsubscribe on another thread between the
            // null check and the call cannot leave a null to invoke.
            EventHandler handler;
            handler = this.PositionChanged;
            if ((handler != null))
            {
                handler(value0, value1);
            }
        }
        #endregion
        
        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer. 
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            this.mDetails = new AdventureDetails_t();
            this.SuspendLayout();
            // 
            // mDetails
            // 
            this.mDetails.Location = new System.Drawing.Point(0, 0);
            this.mDetails.Margin = new System.Windows.Forms.Padding(0);
            this.mDetails.Name = "mDetails";
            this.mDetails.Size = new System.Drawing.Size(200, 100);
            this.mDetails.TabIndex = 0;
            // 
            // AdventureProperties_t
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.mDetails);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AdventureProperties_t";
            this.Size = new System.Drawing.Size(200, 100);
            this.ResumeLayout(false);
            
        }
        
        private void HandlePositionChanged(object aSender, EventArgs aArgs)
        {
            // Forwards aSender unchanged, so subscribers see the object that raised the position
            // change, not this control.
            this.raise_PositionChanged(aSender, aArgs);
        }
        
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    this.ReleaseResources();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

    }
}
