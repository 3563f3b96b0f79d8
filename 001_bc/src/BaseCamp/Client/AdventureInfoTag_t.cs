/*
 * Supplies an AdventureSideBanner_t as the UI of an info tag in a display group. The constructor
 * builds the banner and, if that throws, disposes the base before the exception propagates.
 * RemoveAction switches the banner option off before the base removal runs, and Dispose releases
 * the banner before always reaching the base.
 */
using System;
using System.Windows.Forms;

using Common;
using bc;

namespace BaseCamp.Client
{
    internal class AdventureInfoTag_t : InfoTag_t
    {
        private AdventureSideBanner_t mSideBanner;
        
        public AdventureInfoTag_t(DisplayGroup_t aParent, String aName)
            :
                base(aParent, aName)
        {
            this.mSideBanner = null;
            // Stays false if the banner constructor throws, so the finally block can release the
            // base.
            bool succeeded = false;
            try
            {
                this.mSideBanner = new AdventureSideBanner_t(this);
                succeeded = true;
            }
            finally
            {
                if (!succeeded)
                {
                    base.Dispose(true);
                }
            }
        }
        
        public static bool ShouldDisplay()
        {
            return AdventureSideBanner_t.ShouldDisplay();
        }
        
        public override Control UI
        {
            get
            {
                return this.mSideBanner;
            }
        }
        
        public override void RemoveAction()
        {
            // Clearing the option first means ShouldDisplay reports false once the tag is removed.
            AdventureSideBanner_t.ShouldDisplay(false);
            base.RemoveAction();
        }
        
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if ((this.mSideBanner != null))
                    {
                        this.mSideBanner.Dispose();
                    }
                    // Nulling after disposal makes a repeated Dispose(true) skip the banner.
                    this.mSideBanner = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }
}
