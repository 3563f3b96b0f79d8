/*
 * Base class for wizard pages. Every button query defaults to disabled, each Visible method
 * follows its Enable method unless a page overrides it, and the captions and click handlers are
 * virtual hooks a page can replace. Subclasses set the help text and link, and help counts as
 * visible only when a link is present.
 */
#nullable enable
//============================================================================
//
//                          WizardPage.cs
//============================================================================
using System;
using System.Windows.Forms;

namespace bc 
{ 
    //========================================================
    internal abstract class WizardPage_t : UserControl 
    //========================================================
    {
        public virtual void SetDefaultState()
        {
        }

        /// <summary>
        /// Because VisibleNext calls this method, a page that enables Next also shows it unless it
        /// overrides VisibleNext as well.
        /// </summary>
        public virtual bool EnableNext()
        {
            return false;
        }

        public virtual bool VisibleNext()
        {
            return EnableNext();
        }

        public virtual bool EnableBack()
        {
            return false;
        }

        public virtual bool VisibleBack()
        {
            return EnableBack();
        }

        public virtual bool EnableCancel()
        {
            return false;
        }

        public virtual bool VisibleCancel()
        {
            return EnableCancel();
        }

        public virtual bool EnableFinish()
        {
            return false;
        }

        public virtual bool VisibleFinish()
        {
            return EnableFinish();
        }

        /// <summary>
        /// The button captions; a page overrides them to rename its buttons.
        /// </summary>
        public virtual string BackText()
        {
            return "< Back";
        }

        public virtual string NextText()
        {
            return "Next >";
        }

        public virtual string FinishText()
        {
            return "Finish";
        }

        public virtual string CancelText()
        {
            return "Cancel";
        }

        /// <summary>
        /// These handlers are empty by default, so a page that does not override one ignores that
        /// click.
        /// </summary>
        public virtual void HandleBackClicked(object? sender, EventArgs? e) { }

        public virtual void HandleNextClicked(object? sender, EventArgs? e) { }

        public virtual void HandleFinishClicked(object? sender, EventArgs? e) { }

        public virtual bool HelpIsVisible
        {
            get
            {
                // Help text alone does not make help visible; for example, a page with help text
                // set but an empty link gives false.
                return !string.IsNullOrEmpty(mHelpLink);
            }
        }

        public string HelpText { get { return mHelpText; } }

        public string HelpLink { get { return mHelpLink; } }

        protected void SetHelpText(string aHelpText)
        {
            mHelpText = aHelpText;
        }

        protected void SetHelpLink(string aHelpLink)
        {
            mHelpLink = aHelpLink;
        }

        /// <summary>
        /// Both start as empty strings rather than null, so HelpText and HelpLink return a non-null
        /// value even if the Set methods are never called.
        /// </summary>
        private string mHelpText = string.Empty;
        private string mHelpLink = string.Empty;
    }
}

//============================================================================
//                           END OF FILE
//============================================================================
