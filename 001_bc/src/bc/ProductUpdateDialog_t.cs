/*
 * Dialog with a link label, a list box and an OK button that is both accept and cancel button, so
 * Enter and Escape both close it with DialogResult.OK. Closing it by any route stamps each product
 * id's nag date in the product update settings, and clicking the link opens the URL carried in its
 * LinkData.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Cli;
using Cli.Infrastructure;
using Standard;
using NativeInterop;
using AppLifeCycle;
using geo;
using fnd;
using map;
using App.Core;
using mpl;
using Infrastructure;

namespace bc
{
    class ProductUpdateDialog_t : BaseAppForm_t
    {
        /// <summary>
        /// Products whose nag date is recorded when the form closes.
        /// </summary>
        private List<uint> mProductIds;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected unsafe override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private Button mOK;
        private LinkLabel mLink;
        private ListBox mMapList;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductUpdateDialog_t));
            this.mLink = new System.Windows.Forms.LinkLabel();
            this.mOK = new System.Windows.Forms.Button();
            this.mMapList = new System.Windows.Forms.ListBox();
            TableLayoutPanel t = new System.Windows.Forms.TableLayoutPanel();
            t.SuspendLayout();
            this.SuspendLayout();
            // 
            // t
            // 
            resources.ApplyResources(t, "theTableLayoutPanel");
            t.Controls.Add(mLink, 0, 0);
            t.Controls.Add(mOK, 0, 2);
            t.Controls.Add(mMapList, 0, 1);
            t.Name = "theTableLayoutPanel";
            // 
            // mLink
            // 
            resources.ApplyResources(this.mLink, "mLink");
            mLink.MaximumSize = new System.Drawing.Size(243, 0);
            this.mLink.Name = "mLink";
            this.mLink.UseCompatibleTextRendering = true;
            this.mLink.LinkClicked += new LinkLabelLinkClickedEventHandler(HandleLinkClicked);
            // 
            // mOK
            // 
            resources.ApplyResources(this.mOK, "mOK");
            this.mOK.DialogResult = DialogResult.OK;
            this.mOK.Name = "mOK";
            this.mOK.UseVisualStyleBackColor = true;
            // 
            // mMapList
            // 
            resources.ApplyResources(this.mMapList, "mMapList");
            this.mMapList.FormattingEnabled = true;
            this.mMapList.Name = "mMapList";
            // 
            // ProductUpdateDialog_t
            // 
            this.AcceptButton = this.mOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = mOK;
            this.Controls.Add(t);
            this.Name = "ProductUpdateDialog_t";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(HandleFormClosed);
            t.ResumeLayout(false);
            t.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private unsafe void SetNagDate()
        {
            foreach (uint productId in mProductIds)
            {
                Module1.SetProductNagDate(Module1.GetProductUpdateSettings(), productId);
            }
        }

        void HandleFormClosed(object aSender, FormClosedEventArgs aArgs)
        {
            // FormClosed fires for every way of closing, so the nag date is stored even when the
            // title bar closes the window.
            SetNagDate();
        }

        void HandleLinkClicked(object aSender, LinkLabelLinkClickedEventArgs aArgs)
        {
            // The as cast yields null for link data that is not a string, and the empty check then
            // skips it.
            string url = aArgs.Link.LinkData as string;
            if (!String.IsNullOrEmpty(url))
            {
                Module1.OpenUrl(url);
            }
        }

        #endregion
    }
}
