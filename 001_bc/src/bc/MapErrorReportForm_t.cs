using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace bc
{
    /// <summary>
    /// Shows a report page in an embedded browser, injects mAddedContent as a script after each
    /// load, and enlarges the window to fit the page.
    /// </summary>
    class MapErrorReportForm_t : BaseAppForm_t
    {
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.WebBrowser mWebBrowser;
        private string mAddedContent;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]    
        protected override void Dispose(
            [MarshalAs(UnmanagedType.U1)] 
            bool aDisposing)
        {            
            // Managed children are released only on an explicit dispose; the base class is always
            // disposed, even if a child dispose throws.
            if (aDisposing)
            {
                try
                {
                    if (components != null)
                    {
                        if (mWebBrowser != null) mWebBrowser.Dispose();
                        if (components != null) components.Dispose();
                    }
                }
                finally
                {
                    base.Dispose(aDisposing);
                }
            }
            else base.Dispose(aDisposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected void InitializeComponent()
        {
            mWebBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // mWebBrowser
            // 
            mWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            mWebBrowser.Location = new System.Drawing.Point(5, 5);
            mWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            mWebBrowser.Name = "mWebBrowser";
            mWebBrowser.ScriptErrorsSuppressed = true;
            mWebBrowser.Size = new System.Drawing.Size(998, 682);
            mWebBrowser.TabIndex = 0;
            this.mWebBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.HandleBrowserDocumentCompleted);
            // 
            // MapErrorReportForm_t
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 692);
            this.Controls.Add(this.mWebBrowser);
            this.Name = "MapErrorReportForm_t";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ResumeLayout(false);
        }
        #endregion

        private void HandleBrowserDocumentCompleted(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
        {
            // Assumes the loaded document has a head element; indexing [0] throws if none exists.
            HtmlElement head = mWebBrowser.Document.GetElementsByTagName("head")[0];
            HtmlElement scriptEl = mWebBrowser.Document.CreateElement("script");

            // The script body is set through the "text" attribute and only takes effect once
            // appended to the head, so both steps must follow document completion.
            scriptEl.SetAttribute("text", mAddedContent);
            head.AppendChild(scriptEl);

            // grow the form so that the full document can be displayed

            if (mWebBrowser.Document.Body.ScrollRectangle.Height > mWebBrowser.Height)
            {
                // Grows the form by the overflow plus 20 pixels of border; e.g. a 900-pixel
                // document in a 682-pixel browser adds 218 + 20 = 238 to the form height.
                int heightDiff = mWebBrowser.Document.Body.ScrollRectangle.Height - mWebBrowser.Height;
                Height = heightDiff + Height + 20;
                // add room for the border. this is less than ideal but it at least fixes the problem.
            }
            if (mWebBrowser.Document.Body.ScrollRectangle.Width > mWebBrowser.Width)
            {
                int widthDiff = mWebBrowser.Document.Body.ScrollRectangle.Width - mWebBrowser.Width;
                Width = widthDiff + Width + 20; // add room for the border. this is less than ideal but it at least fixes the problem
            }
        }
    }
}
