/*
 * A user control that lets the user choose one of three search kinds (address, intersection or
 * postal code) with radio buttons and fill in the matching address fields.
 * HandleAddressSearchTypeChanged decides which fields and red required markers are shown, based on
 * whichever button is checked. The Enable and Show methods only set button state and rely on that
 * handler to rearrange the fields. Filter reads and writes through the controller given to
 * Initialize. Pressing Enter in any field raises StartSearch so the owner can run the query. The
 * hint balloon methods point the user to a more suitable search kind.
 */
using bc;
using System;
using System.Windows.Forms;

namespace bc
{
    partial class AddressFindFilterControl_t : UserControl
    {
        /// <summary>
        /// Initialize must be called before Filter is used, because Filter goes straight to
        /// mController and would throw while it is still null.
        /// </summary>
        public void Initialize(AddressFindFilterController_t aController)
        {
            mController = aController;
        }

        /// <summary>
        /// Clears the text fields but leaves the chosen search kind and the visible layout as they
        /// are.
        /// </summary>
        public void ResetToDefault()
        {
            mStreetNumber.Clear();
            mStreet.Clear();
            mCity.Clear();
            mState.Clear();
            mPostalCode.Clear();
            mCountry.Clear();
        }

        public void EnableIntersectionLayout()
        {
            mIntersectionTypeButton.Checked = true;
        }

        public bool IntersectionLayoutEnabled()
        {
            return mIntersectionTypeButton.Checked;
        }

        public void EnableAddressLayout()
        {
            mAddressSearchTypeButton.Checked = true;
        }

        public bool AddressLayoutEnabled()
        {
            return mAddressSearchTypeButton.Checked;
        }

        /// <summary>
        /// The postal code button is made visible first, so the selection never lands on a hidden
        /// button.
        /// </summary>
        public void EnablePostalCodeLayout()
        {
            if (mPostalCodeTypeButton.Visible == false)
            {
                ShowPostalCodeLayout();
            }

            mPostalCodeTypeButton.Checked = true;
        }

        public bool PostalCodeLayoutEnabled()
        {
            return mPostalCodeTypeButton.Checked;
        }

        /// <summary>
        /// Gives each of the three buttons a third of the row. This must be redone here because
        /// HidePostalCodeLayout sets the third column to zero width.
        /// </summary>
        public void ShowPostalCodeLayout()
        {
            mPostalCodeTypeButton.Visible = true;
            mAddressSearchTypeLayout.ColumnStyles.Clear();
            mAddressSearchTypeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33f));
            mAddressSearchTypeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33f));
            mAddressSearchTypeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33f));
        }

        /// <summary>
        /// The third column is set to 0 percent rather than removed, so the panel keeps three
        /// columns and the button's cell stays in place for ShowPostalCodeLayout.
        /// </summary>
        public void HidePostalCodeLayout()
        {
            mPostalCodeTypeButton.Visible = false;
            mAddressSearchTypeLayout.ColumnStyles.Clear();
            mAddressSearchTypeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            mAddressSearchTypeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50f));
            mAddressSearchTypeLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 0f));

            // Hiding the button while it is selected would leave the user in a mode they can no
            // longer see. The fields used only by that mode are emptied, and checking the address
            // button makes the handler restore the address fields.
            if (mPostalCodeTypeButton.Checked == true)
            {
                mStreetNumber.Text = String.Empty;
                mPostalCode.Text = String.Empty;
                mAddressSearchTypeButton.Checked = true;
            }            
        }
        
        #region Properties

        public FindFilter_t Filter
        {
            get
            {
                return mController.Filter;
            }
            set
            {
                mController.Filter = value;
            }
        }

        public RadioButton AddressSearchTypeButton
        {
            get
            {
                return mAddressSearchTypeButton;
            }
        }

        public RadioButton IntersectionSearchTypeButton
        {
            get
            {
                return mIntersectionTypeButton;
            }
        }

        public RadioButton PostalCodeTypeButton
        {
            get
            {
                return mPostalCodeTypeButton;
            }
        }

        public TextBox StreetNumberTextBox
        {
            get
            {
                return mStreetNumber;
            }
        }

        public AutoCompleteTextBox_t StreetTextBox
        {
            get
            {
                return mStreet;
            }
        }

        public AutoCompleteTextBox_t Street2TextBox
        {
            get
            {
                return mStreet2;
            }
        }

        public AutoCompleteTextBox_t CityTextBox
        {
            get
            {
                return mCity;
            }
        }

        public AutoCompleteTextBox_t StateTextBox
        {
            get
            {
                return mState;
            }
        }

        public AutoCompleteTextBox_t PostalCodeTextBox
        {
            get
            {
                return mPostalCode;
            }
        }

        public AutoCompleteTextBox_t CountryTextBox
        {
            get
            {
                return mCountry;
            }
        }

        #endregion Properties

        #region Events

        public event EventHandler FilterChanged;
        public event EventHandler StartSearch;

        #endregion Events

        /// <summary>
        /// Created on the first hint and then reused for every later hint, so only one balloon
        /// exists.
        /// </summary>
        private AddressFindFilterController_t mController;
        private ToolTip mHintBalloon;

        /// <summary>Enter in any address field starts the search.</summary>
        private void HandleAddressComponentKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The null-conditional call means a key press with no subscribers does nothing.
                StartSearch?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>A street number was typed while searching an intersection: suggest the address search.</summary>
        public void ShowAddressSuggestBalloon()
        {
            ShowHintBalloon(mAddressSearchTypeButton, "To find an address with a street number, search by address.");
        }

        /// <summary>A second street was typed: suggest the intersection search.</summary>
        public void ShowInterSectionSuggestBalloon()
        {
            ShowHintBalloon(mIntersectionTypeButton, "To find where two streets meet, search by intersection.");
        }

        public void ShowStreetStateBalloon()
        {
            ShowHintBalloon(mState, "Enter a city or state to narrow the street suggestions.");
        }

        public void ShowStreetCountryBalloon()
        {
            ShowHintBalloon(mCountry, "Enter a city or country to narrow the street suggestions.");
        }

        /// <summary>
        /// The balloon points at the centre of the target control and closes after 5000 ms. For a
        /// 200 by 20 control it appears at (100, 10).
        /// </summary>
        private void ShowHintBalloon(Control aControl, string aText)
        {
            if (mHintBalloon == null)
            {
                mHintBalloon = new ToolTip();
                mHintBalloon.IsBalloon = true;
            }
            mHintBalloon.Show(aText, aControl, aControl.Width / 2, aControl.Height / 2, 5000);
        }

        /// <summary>
        /// The postal code required marker always takes the opposite state, so it shows only when
        /// the street, city, state and country fields are hidden.
        /// </summary>
        private void SetExtendedAddressControlVisibility(bool aIsVisible)
        {
            mRequiredStreetLabel.Visible = aIsVisible;
            mPostalCodeRequiredLabel.Visible = !aIsVisible;
            mStreetLabel.Visible = aIsVisible;
            mStreet.Visible = aIsVisible;
            mCityLabel.Visible = aIsVisible;
            mCity.Visible = aIsVisible;
            mStateLabel.Visible = aIsVisible;
            mState.Visible = aIsVisible;
            mCountryLabel.Visible = aIsVisible;
            mCountry.Visible = aIsVisible;
        }

        /// <summary>
        /// The designer wires this handler only to the address and intersection buttons. Selecting
        /// postal code still reaches it through the button that gets unchecked. Because it reads
        /// the current Checked states and ignores sender, running it again for the same change
        /// produces the same layout.
        /// </summary>
        private void HandleAddressSearchTypeChanged(object sender, EventArgs e)
        {
            // Suspending layout groups the many visibility changes below into a single layout
            // pass.
            SuspendLayout();

            if (mAddressSearchTypeButton.Checked == true)
            {
                mRequiredStreetNumberLabel.Visible = true;
                mStreetNumberLabel.Visible = true;
                mStreetNumber.Visible = true;
                mRequiredStreetLabel.Visible = true;
                mStreetLabel.Visible = true;
                mStreet.Visible = true;
                mRequiredStreet2Label.Visible = false;
                mStreet2Label.Visible = false;
                mStreet2.Visible = false;
                // The street field stays visible in both the address and intersection branches
                // through this call. The intersection branch adds the second street and hides the
                // street number.
                SetExtendedAddressControlVisibility(true);
            }
            else if (mIntersectionTypeButton.Checked == true)
            {
                mRequiredStreetNumberLabel.Visible = false;
                mStreetNumberLabel.Visible = false;
                mStreetNumber.Visible = false;
                mRequiredStreet2Label.Visible = true;
                mStreet2Label.Visible = true;
                mStreet2.Visible = true;
                SetExtendedAddressControlVisibility(true);
            }
            else if (mPostalCodeTypeButton.Checked == true)
            {
                // The fields about to be hidden are emptied so that text typed in another mode
                // does not carry over into a postal code search.
                mStreet.Clear();
                mStreet2.Clear();
                mCity.Clear();
                mState.Clear();
                mCountry.Clear();

                mRequiredStreetNumberLabel.Visible = false;
                mRequiredStreet2Label.Visible = false;
                // The street number stays visible in postal code mode but without its red required
                // marker.
                mStreetNumberLabel.Visible = true;
                mStreetNumber.Visible = true;
                mStreet2Label.Visible = false;
                mStreet2.Visible = false;
                SetExtendedAddressControlVisibility(false);
            }

            ResumeLayout();
        }
    }
}
