using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    internal partial class AddressFindFilterControl_t
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressFindFilterControl_t));
            this.mAddressSearchTypeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mAddressSearchTypeButton = new System.Windows.Forms.RadioButton();
            this.mIntersectionTypeButton = new System.Windows.Forms.RadioButton();
            this.mPostalCodeTypeButton = new System.Windows.Forms.RadioButton();
            this.mRequiredStreetLabel = new System.Windows.Forms.Label();
            this.mRequiredStreetNumberLabel = new System.Windows.Forms.Label();
            this.mRequiredStreet2Label = new System.Windows.Forms.Label();
            this.mWarningToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.mMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mCountry = new bc.AutoCompleteTextBox_t();
            this.mPostalCode = new bc.AutoCompleteTextBox_t();
            this.mState = new bc.AutoCompleteTextBox_t();
            this.mCity = new bc.AutoCompleteTextBox_t();
            this.mStreet = new bc.AutoCompleteTextBox_t();
            this.mStreetNumberLabel = new System.Windows.Forms.Label();
            this.mStreetLabel = new System.Windows.Forms.Label();
            this.mCityLabel = new System.Windows.Forms.Label();
            this.mStateLabel = new System.Windows.Forms.Label();
            this.mPostalCodeLabel = new System.Windows.Forms.Label();
            this.mCountryLabel = new System.Windows.Forms.Label();
            this.mStreetNumber = new System.Windows.Forms.TextBox();
            this.mStreet2Label = new System.Windows.Forms.Label();
            this.mStreet2 = new bc.AutoCompleteTextBox_t();
            this.mPostalCodeRequiredLabel = new System.Windows.Forms.Label();
            this.mAddressSearchTypeLayout.SuspendLayout();
            this.mMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // mAddressSearchTypeLayout
            // 
            resources.ApplyResources(this.mAddressSearchTypeLayout, "mAddressSearchTypeLayout");
            this.mMainLayout.SetColumnSpan(this.mAddressSearchTypeLayout, 3);
            this.mAddressSearchTypeLayout.Controls.Add(this.mAddressSearchTypeButton, 0, 0);
            this.mAddressSearchTypeLayout.Controls.Add(this.mIntersectionTypeButton, 1, 0);
            this.mAddressSearchTypeLayout.Controls.Add(this.mPostalCodeTypeButton, 2, 0);
            this.mAddressSearchTypeLayout.Name = "mAddressSearchTypeLayout";
            // 
            // mAddressSearchTypeButton
            // 
            resources.ApplyResources(this.mAddressSearchTypeButton, "mAddressSearchTypeButton");
            this.mAddressSearchTypeButton.Checked = true;
            this.mAddressSearchTypeButton.Name = "mAddressSearchTypeButton";
            this.mAddressSearchTypeButton.TabStop = true;
            this.mAddressSearchTypeButton.UseVisualStyleBackColor = true;
            this.mAddressSearchTypeButton.CheckedChanged += new System.EventHandler(this.HandleAddressSearchTypeChanged);
            // 
            // mIntersectionTypeButton
            // 
            resources.ApplyResources(this.mIntersectionTypeButton, "mIntersectionTypeButton");
            this.mIntersectionTypeButton.Name = "mIntersectionTypeButton";
            this.mIntersectionTypeButton.UseVisualStyleBackColor = true;
            this.mIntersectionTypeButton.CheckedChanged += new System.EventHandler(this.HandleAddressSearchTypeChanged);
            // 
            // mPostalCodeTypeButton
            // 
            resources.ApplyResources(this.mPostalCodeTypeButton, "mPostalCodeTypeButton");
            this.mPostalCodeTypeButton.Name = "mPostalCodeTypeButton";
            this.mPostalCodeTypeButton.UseVisualStyleBackColor = true;
            // 
            // mRequiredStreetLabel
            // 
            resources.ApplyResources(this.mRequiredStreetLabel, "mRequiredStreetLabel");
            this.mRequiredStreetLabel.ForeColor = System.Drawing.Color.Crimson;
            this.mRequiredStreetLabel.Name = "mRequiredStreetLabel";
            // 
            // mRequiredStreetNumberLabel
            // 
            resources.ApplyResources(this.mRequiredStreetNumberLabel, "mRequiredStreetNumberLabel");
            this.mRequiredStreetNumberLabel.ForeColor = System.Drawing.Color.Crimson;
            this.mRequiredStreetNumberLabel.Name = "mRequiredStreetNumberLabel";
            // 
            // mRequiredStreet2Label
            // 
            resources.ApplyResources(this.mRequiredStreet2Label, "mRequiredStreet2Label");
            this.mRequiredStreet2Label.ForeColor = System.Drawing.Color.Crimson;
            this.mRequiredStreet2Label.Name = "mRequiredStreet2Label";
            // 
            // mMainLayout
            // 
            resources.ApplyResources(this.mMainLayout, "mMainLayout");
            this.mMainLayout.Controls.Add(this.mRequiredStreet2Label, 2, 3);
            this.mMainLayout.Controls.Add(this.mRequiredStreetLabel, 2, 2);
            this.mMainLayout.Controls.Add(this.mCountry, 1, 7);
            this.mMainLayout.Controls.Add(this.mPostalCode, 1, 6);
            this.mMainLayout.Controls.Add(this.mState, 1, 5);
            this.mMainLayout.Controls.Add(this.mCity, 1, 4);
            this.mMainLayout.Controls.Add(this.mStreet, 1, 2);
            this.mMainLayout.Controls.Add(this.mStreetNumberLabel, 0, 1);
            this.mMainLayout.Controls.Add(this.mStreetLabel, 0, 2);
            this.mMainLayout.Controls.Add(this.mCityLabel, 0, 4);
            this.mMainLayout.Controls.Add(this.mStateLabel, 0, 5);
            this.mMainLayout.Controls.Add(this.mPostalCodeLabel, 0, 6);
            this.mMainLayout.Controls.Add(this.mCountryLabel, 0, 7);
            this.mMainLayout.Controls.Add(this.mStreetNumber, 1, 1);
            this.mMainLayout.Controls.Add(this.mStreet2Label, 0, 3);
            this.mMainLayout.Controls.Add(this.mStreet2, 1, 3);
            this.mMainLayout.Controls.Add(this.mAddressSearchTypeLayout, 0, 0);
            this.mMainLayout.Controls.Add(this.mRequiredStreetNumberLabel, 2, 1);
            this.mMainLayout.Controls.Add(this.mPostalCodeRequiredLabel, 2, 6);
            this.mMainLayout.Name = "mMainLayout";

            // 
            // mCountry
            // 
            resources.ApplyResources(this.mCountry, "mCountry");
            this.mCountry.Name = "mCountry";
            this.mCountry.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleAddressComponentKeyUp);
            // 
            // mPostalCode
            // 
            resources.ApplyResources(this.mPostalCode, "mPostalCode");
            this.mPostalCode.Name = "mPostalCode";
            this.mPostalCode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleAddressComponentKeyUp);
            // 
            // mState
            // 
            resources.ApplyResources(this.mState, "mState");
            this.mState.Name = "mState";
            this.mState.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleAddressComponentKeyUp);
            // 
            // mCity
            // 
            resources.ApplyResources(this.mCity, "mCity");
            this.mCity.Name = "mCity";
            this.mCity.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleAddressComponentKeyUp);
            // 
            // mStreet
            // 
            resources.ApplyResources(this.mStreet, "mStreet");
            this.mStreet.Name = "mStreet";
            this.mStreet.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleAddressComponentKeyUp);
            // 
            // mStreetNumberLabel
            // 
            resources.ApplyResources(this.mStreetNumberLabel, "mStreetNumberLabel");
            this.mStreetNumberLabel.Name = "mStreetNumberLabel";
            // 
            // mStreetLabel
            // 
            resources.ApplyResources(this.mStreetLabel, "mStreetLabel");
            this.mStreetLabel.Name = "mStreetLabel";
            // 
            // mCityLabel
            // 
            resources.ApplyResources(this.mCityLabel, "mCityLabel");
            this.mCityLabel.Name = "mCityLabel";
            // 
            // mStateLabel
            // 
            resources.ApplyResources(this.mStateLabel, "mStateLabel");
            this.mStateLabel.Name = "mStateLabel";
            // 
            // mPostalCodeLabel
            // 
            resources.ApplyResources(this.mPostalCodeLabel, "mPostalCodeLabel");
            this.mPostalCodeLabel.Name = "mPostalCodeLabel";
            // 
            // mCountryLabel
            // 
            resources.ApplyResources(this.mCountryLabel, "mCountryLabel");
            this.mCountryLabel.Name = "mCountryLabel";
            // 
            // mStreetNumber
            // 
            resources.ApplyResources(this.mStreetNumber, "mStreetNumber");
            this.mStreetNumber.Name = "mStreetNumber";
            this.mStreetNumber.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleAddressComponentKeyUp);
            // 
            // mStreet2Label
            // 
            resources.ApplyResources(this.mStreet2Label, "mStreet2Label");
            this.mStreet2Label.Name = "mStreet2Label";
            // 
            // mStreet2
            // 
            resources.ApplyResources(this.mStreet2, "mStreet2");
            this.mStreet2.Name = "mStreet2";
            this.mStreet2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleAddressComponentKeyUp);
            // 
            // mPostalCodeRequiredLabel
            // 
            resources.ApplyResources(this.mPostalCodeRequiredLabel, "mPostalCodeRequiredLabel");
            this.mPostalCodeRequiredLabel.ForeColor = System.Drawing.Color.Crimson;
            this.mPostalCodeRequiredLabel.Name = "mPostalCodeRequiredLabel";
            //
            // AddressFindFilterControl_t
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mMainLayout);
            this.Name = "AddressFindFilterControl_t";
            this.mAddressSearchTypeLayout.ResumeLayout(false);
            this.mAddressSearchTypeLayout.PerformLayout();
            this.mMainLayout.ResumeLayout(false);
            this.mMainLayout.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Control Fields

        private System.Windows.Forms.ToolTip mWarningToolTip;
        private System.Windows.Forms.Label mStreetLabel;
        private System.Windows.Forms.Label mStreetNumberLabel;
        private System.Windows.Forms.TextBox mStreetNumber;
        private System.Windows.Forms.Label mCountryLabel;
        private System.Windows.Forms.Label mPostalCodeLabel;
        private System.Windows.Forms.Label mStateLabel;
        private System.Windows.Forms.Label mCityLabel;
        private AutoCompleteTextBox_t mCountry;
        private AutoCompleteTextBox_t mPostalCode;
        private AutoCompleteTextBox_t mState;
        private AutoCompleteTextBox_t mCity;
        private AutoCompleteTextBox_t mStreet;
        private System.Windows.Forms.RadioButton mAddressSearchTypeButton;
        private System.Windows.Forms.RadioButton mIntersectionTypeButton;
        private System.Windows.Forms.RadioButton mPostalCodeTypeButton;
        private System.Windows.Forms.TableLayoutPanel mAddressSearchTypeLayout;
        private System.Windows.Forms.TableLayoutPanel mMainLayout;
        private System.Windows.Forms.Label mRequiredStreet2Label;
        private System.Windows.Forms.Label mRequiredStreetNumberLabel;
        private System.Windows.Forms.Label mRequiredStreetLabel;
        private System.Windows.Forms.Label mPostalCodeRequiredLabel;
        private AutoCompleteTextBox_t mStreet2;
        private System.Windows.Forms.Label mStreet2Label;
        #endregion Control Fields

        private System.ComponentModel.IContainer components;
    }
}
