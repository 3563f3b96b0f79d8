/*
 * Keeps an address search form and its filter object in step. The form's radio buttons and
 * street-number box write into an AddressFindFilter_t, and the filter's change events drive one
 * native data provider and decide when hint balloons appear. The constructor builds that provider
 * and six autocomplete controllers that all share it. Initialize must then run to bind the
 * controllers to the form's text boxes and create the filter, and UpdateProduct and
 * UpdateNearestPoint later retarget the provider. Street-number and postal-code changes raise
 * AddressFreeFormTextChanged with the address joined into one line, and Dispose releases the
 * provider handle.
 */
using System;
using System.Runtime.ExceptionServices;

using Standard;
using NativeInterop;

using TaskUI;

namespace bc
{
  partial class AddressFindFilterController_t : IDisposable
  {
    #region Events
    /// <summary>
    /// Raised with the one-line address built by OnComponentsDisplayNameChanged; nothing is built
    /// while no handler is attached.
    /// </summary>
    public event AddressFreeFormTextChanged_t AddressFreeFormTextChanged;
    #endregion

    #region Protected Data
    /// <summary>
    /// Owns the native provider created in the constructor; the six finders were given the same raw
    /// pointer, and Dispose releases it through this handle.
    /// </summary>
    protected readonly DataProviderHandle mAddressComponentDataProvider;

    protected AddressFindFilterControl_t mAddressFindFilterControl;
    /// <summary>
    /// Null until Initialize runs; its change events, not the text boxes directly, drive the
    /// provider updates below.
    /// </summary>
    protected AddressFindFilter_t mFindFilter;

    protected AddressFindAutoCompleteComponentController_t mAddresStreetFindController;
    protected AddressFindAutoCompleteComponentController_t mAddresStreet2FindController;
    protected AddressFindAutoCompleteComponentController_t mAddressCityFindController;
    protected AddressFindAutoCompleteComponentController_t mAddressStateFindController;
    protected AddressFindAutoCompleteComponentController_t mAddressCountryFindController;
    protected AddressFindAutoCompleteComponentController_t mAddressPostalCodeFindController;

    /// <summary>
    /// Each balloon flag lets its hint appear once; in these methods only
    /// mStreetStateCountrySuggestBalloonShown is cleared again, by UpdateProduct.
    /// </summary>
    protected bool mIntersectionSuggestBalloonShown;

    protected bool mAddressSuggestBalloonShown;
    protected bool mPostalSuggestBalloonShown;
    protected bool mStreetStateCountrySuggestBalloonShown;
    #endregion

    #region Public Functions

    #region Initialization
    /// <summary>
    /// The six controllers get their text boxes before the form's own Initialize receives this
    /// controller, and the search type is read from the radio buttons only after that call, so the
    /// new filter matches whatever state the form has set up.
    /// </summary>
    public unsafe void Initialize( AddressFindFilterControl_t aAddressFindFilterControl )
    {
      mAddressFindFilterControl = aAddressFindFilterControl;

      mAddressFindFilterControl.AddressSearchTypeButton.CheckedChanged += new EventHandler( HandleSearchTypeChanged );
      mAddressFindFilterControl.IntersectionSearchTypeButton.CheckedChanged += new EventHandler( HandleSearchTypeChanged );
      mAddressFindFilterControl.PostalCodeTypeButton.CheckedChanged += new EventHandler( HandleSearchTypeChanged );
      mAddressFindFilterControl.StreetNumberTextBox.TextChanged += new EventHandler( HandelStreetNumberChanged );

      mAddresStreetFindController.Initialize( mAddressFindFilterControl.StreetTextBox );
      mAddresStreet2FindController.Initialize( mAddressFindFilterControl.Street2TextBox );
      mAddressCityFindController.Initialize( mAddressFindFilterControl.CityTextBox );
      mAddressStateFindController.Initialize( mAddressFindFilterControl.StateTextBox );
      mAddressCountryFindController.Initialize( mAddressFindFilterControl.CountryTextBox );
      mAddressPostalCodeFindController.Initialize( mAddressFindFilterControl.PostalCodeTextBox );

      mAddressFindFilterControl.Initialize( this );

      //Set search type and filter
      AddressFindFilter_t.AddressFindType_t searchType = AddressFindFilter_t.AddressFindType_t.eAddress;
      // The type is address unless the intersection button, or failing that the postal-code
      // button, is checked.
      if( mAddressFindFilterControl.IntersectionSearchTypeButton.Checked )
      {
        searchType = AddressFindFilter_t.AddressFindType_t.eIntersection;
      }
      else if( mAddressFindFilterControl.PostalCodeTypeButton.Checked )
      {
        searchType = AddressFindFilter_t.AddressFindType_t.ePostalCode;
      }

      mFindFilter = new AddressFindFilter_t( searchType );
      mFindFilter.StreetChanged += new EventHandler( HandleStreetChanged );
      mFindFilter.Street2Changed += new EventHandler( HandleStreet2Changed );
      mFindFilter.CityChanged += new EventHandler( HandleCityChanged );
      mFindFilter.StateChanged += new EventHandler( HandleStateChanged );
      mFindFilter.CountryChanged += new EventHandler( HandleCountryChanged );
      mFindFilter.PostCodeChanged += new EventHandler( HandlePostalCodeChanged );

      // The postal-code layout is offered only when the provider reports that search type;
      // UpdateProduct repeats this check after switching product.
      if( mAddressComponentDataProvider.IncludesAddressSearchTypePostalCode() == true )
        mAddressFindFilterControl.ShowPostalCodeLayout();
      else
        mAddressFindFilterControl.HidePostalCodeLayout();
    }
    #endregion

    #region UpdateProduct

    /// <summary>
    /// Caches are cleared first, then the provider is told of the new product, and only after that
    /// are limits and layout read back from the provider.
    /// </summary>
    unsafe public void UpdateProduct( uint aProductId )
    {
      //clear old caches
      mAddresStreetFindController.Clear();
      mAddresStreet2FindController.Clear();
      mAddressCityFindController.Clear();
      mAddressStateFindController.Clear();
      mAddressCountryFindController.Clear();
      mAddressPostalCodeFindController.Clear();

      mAddressComponentDataProvider.HandleProductChanged( aProductId );
      // Street lists are capped at 80 suggestions when the product supports intersection search
      // and at 150 otherwise, so a product with intersections gives both street boxes a limit of
      // 80 while the other four boxes stay at 10.
      int maxSugSize = ( mAddressComponentDataProvider.IncludesAddressSearchTypeIntersection() == true ) ? 80 : 150;
      mAddresStreetFindController.MaxSuggestionCount = maxSugSize;
      mAddresStreet2FindController.MaxSuggestionCount = maxSugSize;
      mAddressCityFindController.MaxSuggestionCount = 10;
      mAddressStateFindController.MaxSuggestionCount = 10;
      mAddressCountryFindController.MaxSuggestionCount = 10;
      mAddressPostalCodeFindController.MaxSuggestionCount = 10;
      // Cleared so the street-state or street-country hint can show once for the new product.
      mStreetStateCountrySuggestBalloonShown = false;

      if( mAddressComponentDataProvider.IncludesAddressSearchTypePostalCode() == true )
        mAddressFindFilterControl.ShowPostalCodeLayout();
      else
        mAddressFindFilterControl.HidePostalCodeLayout();
    }

    #endregion

    #region UpdateNearestPoint

    /// <summary>
    /// The map centre pointer goes straight to the provider; this class keeps no copy of it.
    /// </summary>
    unsafe public void UpdateNearestPoint( Geometry.Position_t* aCenterOfMap )
    {
      mAddressComponentDataProvider.HandleNearestPointChanged( aCenterOfMap );
    }

    #endregion

    #region Filter
    unsafe public FindFilter_t Filter
    {
      get
      {
        return mFindFilter;
      }

      // Only an AddressFindFilter_t that is a different instance from the current one is applied;
      // null, other filter kinds and the same object are ignored.
      set
      {
        AddressFindFilter_t addressFindFilter = value as AddressFindFilter_t;
        if( addressFindFilter != null && mFindFilter != addressFindFilter )
        {
          AddressFindFilter_t.AddressFindType_t type = addressFindFilter.Type;
          // Each branch switches layout only when one of the other two layouts is on, so a layout
          // already in place is not enabled again.
          if( type == AddressFindFilter_t.AddressFindType_t.eAddress )
          {
            if( mAddressFindFilterControl.IntersectionLayoutEnabled() || mAddressFindFilterControl.PostalCodeLayoutEnabled() )
            {
              mAddressFindFilterControl.EnableAddressLayout();
            }
          }
          else if( type == AddressFindFilter_t.AddressFindType_t.eIntersection )
          {
            if( mAddressFindFilterControl.AddressLayoutEnabled() || mAddressFindFilterControl.PostalCodeLayoutEnabled() )
            {
              mAddressFindFilterControl.EnableIntersectionLayout();
            }
          }
          else
          {
            if( mAddressFindFilterControl.AddressLayoutEnabled() || mAddressFindFilterControl.IntersectionLayoutEnabled() )
            {
              mAddressFindFilterControl.EnablePostalCodeLayout();
            }
          }
          
          // Setting Text can fire the TextChanged handlers bound in Initialize, such as the
          // street-number one.
          mAddressFindFilterControl.StreetNumberTextBox.Text = addressFindFilter.StreetNumber;
          mAddressFindFilterControl.StreetTextBox.Text = addressFindFilter.Street()->Value();
          mAddressFindFilterControl.Street2TextBox.Text = addressFindFilter.Street2()->Value();
          mAddressFindFilterControl.CityTextBox.Text = addressFindFilter.City()->Value();
          mAddressFindFilterControl.StateTextBox.Text = addressFindFilter.State()->Value();
          mAddressFindFilterControl.PostalCodeTextBox.Text = addressFindFilter.PostalCode()->Value();
          mAddressFindFilterControl.CountryTextBox.Text = addressFindFilter.Country()->Value();
        }
      }
    }
    #endregion
    #endregion

    #region Private Functions
    #region Address component controller event handlers
    /// <summary>
    /// Shared by all three radio buttons. It rereads every button instead of using sender, so each
    /// CheckedChanged, including the one for a button being unchecked, leaves the type matching the
    /// button that is checked now.
    /// </summary>
    void HandleSearchTypeChanged( object sender, EventArgs e )
    {
      AddressFindFilter_t.AddressFindType_t searchType = AddressFindFilter_t.AddressFindType_t.eAddress ;
      if( mAddressFindFilterControl.IntersectionSearchTypeButton.Checked )
      {
        searchType = AddressFindFilter_t.AddressFindType_t.eIntersection;
      }
      else if( mAddressFindFilterControl.PostalCodeTypeButton.Checked )
      {
        searchType = AddressFindFilter_t.AddressFindType_t.ePostalCode;
      }
      mFindFilter.Type = searchType;
    }

    void HandelStreetNumberChanged( object sender, EventArgs e )
    {
      mFindFilter.StreetNumber = mAddressFindFilterControl.StreetNumberTextBox.Text;
      OnComponentsDisplayNameChanged();
    }

    unsafe void HandleStreetChanged( object sender, EventArgs e )
    {
      if( mAddressSuggestBalloonShown == false )
      {
        // Hint for a typed street number while neither the address nor the postal layout is on and
        // the form is visible.
        if( ( string.IsNullOrEmpty( mFindFilter.StreetNumber ) == false ) && ( mAddressFindFilterControl.AddressLayoutEnabled() == false ) && ( mAddressFindFilterControl.PostalCodeLayoutEnabled() == false ) && ( mAddressFindFilterControl.Visible == true ) )
        {
          mAddressFindFilterControl.ShowAddressSuggestBalloon();
          mAddressSuggestBalloonShown = true;
        }
      }

      // Shown only while the street box has focus, the address layout is on, the product supports
      // intersection search and the form is visible. Which balloon appears depends on the
      // provider-kind test that passes and on which of city, state and country are empty. If
      // neither test passes, the flag stays false and a later change may still show it.
      if( ( mAddressFindFilterControl.StreetTextBox.Focused == true ) && ( mStreetStateCountrySuggestBalloonShown == false ) && ( mAddressFindFilterControl.AddressLayoutEnabled() == true ) &&
        ( mAddressComponentDataProvider.IncludesAddressSearchTypeIntersection() == true ) && ( mAddressFindFilterControl.Visible == true ) )
      {
        bool isCityEmpty = mFindFilter.City()->IsEmpty();
        bool isStateEmpty = mFindFilter.State()->IsEmpty();
        bool isCountryEmpty = mFindFilter.Country()->IsEmpty();

        if( ( mAddressComponentDataProvider.fnd_GetIsGeolytixDataProvider() == true ) && ( isCityEmpty == true ) && ( isStateEmpty == true ) )
        {
          mAddressFindFilterControl.ShowStreetStateBalloon();
          mStreetStateCountrySuggestBalloonShown = true;
        }
        else if( ( mAddressComponentDataProvider.fnd_GetIsMapMarkerDataProvider() == true ) && ( isCityEmpty == true ) && ( isCountryEmpty == true ) )
        {
          mAddressFindFilterControl.ShowStreetCountryBalloon();
          mStreetStateCountrySuggestBalloonShown = true;
        }
      }
    }

    unsafe void HandleStreet2Changed( object sender, EventArgs e )
    {
      if( mIntersectionSuggestBalloonShown == false )
      {
        if( mFindFilter.Street2()->IsEmpty() == false && mAddressFindFilterControl.AddressLayoutEnabled() == true && mAddressFindFilterControl.Visible == true )
        {
          mAddressFindFilterControl.ShowInterSectionSuggestBalloon();
          mIntersectionSuggestBalloonShown = true;
        }
      }
    }

    unsafe void HandleCityChanged( object sender, EventArgs e )
    {
      // A non-empty city is passed as the component itself, an empty one as its key; the state and
      // country handlers below follow the same rule.
      mAddressComponentDataProvider.HandleCityChanged( mFindFilter.City()->IsEmpty() == false ? mFindFilter.City() : mFindFilter.City()->Key() );
    }

    unsafe void HandleStateChanged( object sender, EventArgs e )
    {
      mAddressComponentDataProvider.HandleStateChanged( mFindFilter.State()->IsEmpty() == false ? mFindFilter.State() : mFindFilter.State()->Key() );
    }

    unsafe void HandleCountryChanged( object sender, EventArgs e )
    {
      mAddressComponentDataProvider.HandleCountryChanged( mFindFilter.Country()->IsEmpty() == false ? mFindFilter.Country() : mFindFilter.Country()->Key() );
    }

    unsafe void HandlePostalCodeChanged( object sender, EventArgs e )
    {
      // Postal-code edits only refresh the one-line address; unlike city, state and country, they
      // are not passed to the provider.
      OnComponentsDisplayNameChanged();
    }

    /// <summary>
    /// Tells listeners the address as one line: the filled fields in reading order.
    /// </summary>
    unsafe void OnComponentsDisplayNameChanged()
    {
      // Local copy of the delegate, so a listener removed meanwhile cannot turn it null between
      // the check and the call.
      AddressFreeFormTextChanged_t handler = AddressFreeFormTextChanged;
      if( handler == null || mFindFilter == null )
        return;
      // Trim drops the joining space when the number or street is empty. For example, number "12",
      // street "High St", city "York" and the rest empty give "12 High St, York", because FindAll
      // removes the empty parts before the join.
      string street = ( mFindFilter.StreetNumber + " " + mFindFilter.Street()->Value() ).Trim();
      string[] parts = { street, mFindFilter.Street2()->Value(), mFindFilter.City()->Value(), mFindFilter.State()->Value(),
                         mFindFilter.PostalCode()->Value(), mFindFilter.Country()->Value() };
      handler( string.Join( ", ", Array.FindAll( parts, part => !string.IsNullOrEmpty( part ) ) ) );
    }
    #endregion
    #endregion

    #region Constructors
    /// <summary>
    /// One native data provider feeds the six field finders: two streets, city, state, country and
    /// postal code.
    /// </summary>
    public unsafe AddressFindFilterController_t()
    {
      // All six finders receive this same pointer; the handle made next is what Dispose releases.
      Native.AddressFindComponentDataProvider_t* provider = Module1.CreateAddressFindComponentDataProvider();
      mAddressComponentDataProvider = new DataProviderHandle( provider );
      mAddresStreetFindController = new AddressFindAutoCompleteComponentController_t( new AddressFindStreetFinder_t( provider ) );
      mAddresStreet2FindController = new AddressFindAutoCompleteComponentController_t( new AddressFindStreetFinder_t( provider ) );
      mAddressCityFindController = new AddressFindAutoCompleteComponentController_t( new AddressFindCityFinder_t( provider ) );
      mAddressStateFindController = new AddressFindAutoCompleteComponentController_t( new AddressFindStateFinder_t( provider ) );
      mAddressCountryFindController = new AddressFindAutoCompleteComponentController_t( new AddressFindCountryFinder_t( provider ) );
      mAddressPostalCodeFindController = new AddressFindAutoCompleteComponentController_t( new AddressFindPostalCodeFinder_t( provider ) );
    }
    #endregion

    #region Destructors
    /// <summary>
    /// Only an explicit Dispose releases the provider; a call with false releases nothing here.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose( bool aDisposing )
    {
      if ( aDisposing )
      {
        try
        {
        }
        finally
        {
          mAddressComponentDataProvider.Dispose();
        }
      }
    }
    public void Dispose()
    {
      Dispose( true );
      // Stops the runtime from finalizing this object once the provider has been released.
      GC.SuppressFinalize( this );
    }
    #endregion
  }
}
