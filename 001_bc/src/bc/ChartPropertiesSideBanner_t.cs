namespace bc {
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Forms;

    #endregion

    internal class ChartPropertiesSideBanner_t : UserControl, NativeInterop.PropertiesControlIntf_t 
    {
        private System.ComponentModel.IContainer components__ = null;

        private System.Windows.Forms.TableLayoutPanel m_tableLayout;
        private System.Windows.Forms.Label m_locationLabel;
        private System.Windows.Forms.Label m_productNameLabel;
        private System.Windows.Forms.Label m_copyrightsLabel;
        private System.Windows.Forms.ListBox m_restrictionsList;
        private System.Windows.Forms.Label m_restrictionsLabel;

        /// <summary>
        /// If InitializeComponent throws, the partly built control is disposed before the exception
        /// is rethrown.
        /// </summary>
        public ChartPropertiesSideBanner_t() {
            try {
                this.InitializeComponent();
            }
            catch {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Empty here; a subclass that overrides it supplies the behaviour.
        /// </summary>
        public virtual void HideProperties() {
        }

        /// <summary>
        /// Overrides dispose to clean up the component list.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing) {
            // components__ is disposed first when it is set, and base.Dispose runs in finally, so
            // it still happens if that throws.
            if (disposing) {
                try {
                   if (this.components__!=null) {
                     ((System.IDisposable)(this.components__)).Dispose();
                   }

                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartPropertiesSideBanner_t));
            System.Windows.Forms.TableLayoutPanel theMainLayout;
            m_tableLayout = new System.Windows.Forms.TableLayoutPanel();
            m_productNameLabel = new System.Windows.Forms.Label();
            m_locationLabel = new System.Windows.Forms.Label();
            m_copyrightsLabel = new System.Windows.Forms.Label();
            m_restrictionsLabel = new System.Windows.Forms.Label();
            m_restrictionsList = new System.Windows.Forms.ListBox();
            theMainLayout = new System.Windows.Forms.TableLayoutPanel();
            theMainLayout.SuspendLayout();
            m_tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.m_tableLayout, 0, 0);
            theMainLayout.Name = "theMainLayout";
            // 
            // m_tableLayout
            // 
            resources.ApplyResources(this.m_tableLayout, "mTableLayout");
            this.m_tableLayout.Controls.Add(this.m_productNameLabel, 0, 0);
            this.m_tableLayout.Controls.Add(this.m_locationLabel, 0, 1);
            this.m_tableLayout.Controls.Add(this.m_copyrightsLabel, 0, 2);
            this.m_tableLayout.Controls.Add(this.m_restrictionsLabel, 0, 3);
            this.m_tableLayout.Controls.Add(this.m_restrictionsList, 0, 4);
            this.m_tableLayout.Name = "mTableLayout";
            // 
            // m_productNameLabel
            // 
            resources.ApplyResources(this.m_productNameLabel, "mProductNameLabel");
            this.m_productNameLabel.Name = "mProductNameLabel";
            // 
            // m_locationLabel
            // 
            resources.ApplyResources(this.m_locationLabel, "mLocationLabel");
            this.m_locationLabel.Name = "mLocationLabel";
            // 
            // m_copyrightsLabel
            // 
            resources.ApplyResources(this.m_copyrightsLabel, "mCopyrightsLabel");
            this.m_copyrightsLabel.Name = "mCopyrightsLabel";
            // 
            // m_restrictionsLabel
            // 
            resources.ApplyResources(this.m_restrictionsLabel, "mRestrictionsLabel");
            this.m_restrictionsLabel.Name = "mRestrictionsLabel";
            // 
            // m_restrictionsList
            // 
            this.m_restrictionsList.FormattingEnabled = true;
            resources.ApplyResources(this.m_restrictionsList, "mRestrictionsList");
            this.m_restrictionsList.Name = "mRestrictionsList";
            // 
            // ChartPropertiesSideBanner_t
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(theMainLayout);
            this.Name = "ChartPropertiesSideBanner_t";
            theMainLayout.ResumeLayout(false);
            m_tableLayout.ResumeLayout(false);
            m_tableLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
