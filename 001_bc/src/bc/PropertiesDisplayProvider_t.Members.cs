/*
 * Turns a map item picked in the engine into a balloon, and keeps that item's name, position and
 * address parts in fields until another item replaces them. Each entry point for a kind of item
 * resolves a position and fills the fields, through SetItem or its own reset. It then builds the
 * balloon text with Lines, so empty parts drop out. The balloon's action buttons are wired by
 * SetupPointActionButtons, and their handlers read the same fields, so a part that was gathered
 * but not shown still goes with the item. Every button handler except printing calls
 * HideProperties after acting.
 */
using System;
using System.Collections.Generic;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// The balloons of the map items the engine hands over (addresses, points of interest, exits,
    /// marine and aviation features, clearances, Yelp businesses), the area highlight, and what
    /// the balloon's buttons do with the item shown: a waypoint, a route to it, a stop on the
    /// selected route or the open trip, or a printout.
    /// </summary>
    partial class PropertiesDisplayProvider_t
    {
        public PropertiesDisplayProvider_t()
        {
            // The list starts empty, so ShowHighlight draws nothing until map views are added to
            // it.
            mMapViews = new List<NativeInterop.ToolOverlayIntf_t>();
            // Sets every text field to an empty string, so the button handlers do not see null
            // fields before the first item arrives.
            ClearFields();
            Module1.GetMapProductsController().SelectedMapProductChanged += new EventHandler(HandleSelectedMapProductChanged);
        }

        public unsafe void AddressProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_nrst_adr_tag_type* aAddressInfo, mpl.Map_t* aMap)
        {
            SetItem(aName, aNearestPos);
            // Street, city, state, postal code and country come from the address record read
            // against aMap; the phone number stays empty because SetItem cleared it.
            Module1.GetAddressParts(aAddressInfo, aMap, out mStreet, out mCity, out mState, out mPostalCode, out mCountry);
            // City, state and country fold into one line. For example, a name, a street, a
            // formatted city and an empty postal code give three lines.
            ShowPointBalloon(Lines(mName, mStreet, Module1.FormatCityName(mCity, mState, mCountry), mPostalCode));
        }

        public unsafe void PoiProperties(Standard.NativeString* aName, mpl.Point_t* aPoint, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap)
        {
            geo.Position_t vPosition;
            // Items of this kind carry a map point rather than a position, so the point is first
            // resolved into the local vPosition.
            Module1.GetPointPosition(aPoint, &vPosition);
            SetItem(aName, &vPosition);
            Module1.GetExtendedInfo(aExtendedInfo, aMap, out mStreet, out mCity, out mState, out mPostalCode, out mCountry, out mPhoneNumber);
            ShowPointBalloon(Lines(mName, mStreet, Module1.FormatCityName(mCity, mState, mCountry), mPostalCode, mPhoneNumber));
        }

        public unsafe void ExitProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap)
        {
            SetItem(aName, aNearestPos);
            Module1.GetExtendedInfo(aExtendedInfo, aMap, out mStreet, out mCity, out mState, out mPostalCode, out mCountry, out mPhoneNumber);
            // The postal code and phone number are gathered but left out of the text; they still
            // go into a waypoint made from this balloon.
            ShowPointBalloon(Lines(mName, mStreet, Module1.FormatCityName(mCity, mState, mCountry)));
        }

        public unsafe void MarineFacilityProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_upinfo_tag_type* aExtendedInfo, mpl.Map_t* aMap)
        {
            SetItem(aName, aNearestPos);
            Module1.GetExtendedInfo(aExtendedInfo, aMap, out mStreet, out mCity, out mState, out mPostalCode, out mCountry, out mPhoneNumber);
            ShowPointBalloon(Lines(mName, mStreet, Module1.FormatCityName(mCity, mState, mCountry), mPhoneNumber));
        }

        public unsafe void RecommendedRouteProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
        {
            // Like the other aux-info kinds below, this balloon holds only the name and the aux
            // text, so every address field stays empty.
            ShowAuxBalloon(aName, aNearestPos, aAuxInfo);
        }

        public unsafe void DepthHeightProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
        {
            ShowAuxBalloon(aName, aNearestPos, aAuxInfo);
        }

        public unsafe void IsoDangerProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, bool aIsPoint, ushort aType, byte aSubtype, MDB_aux_info_tag_type* aAuxInfo)
        {
            ShowAuxBalloon(aName, aNearestPos, aAuxInfo);
        }

        public unsafe void MarineLightProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
        {
            ShowAuxBalloon(aName, aNearestPos, aAuxInfo);
        }

        public unsafe void MarineBuoyProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
        {
            ShowAuxBalloon(aName, aNearestPos, aAuxInfo);
        }

        public unsafe void FacilityProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
        {
            ShowAuxBalloon(aName, aNearestPos, aAuxInfo);
        }

        public unsafe void LocalNavaidProperties(Standard.NativeString* aName, mpl.Point_t* aPoint, mpl.Map_t* aMap)
        {
            geo.Position_t vPosition;
            Module1.GetPointPosition(aPoint, &vPosition);
            SetItem(aName, &vPosition);
            // Only the name is shown; no address data is read for this kind of item.
            ShowPointBalloon(mName);
        }

        public unsafe void ClearanceProperties(Standard.NativeString* aName, MDB_lcl_clear_info_tag_type* aClearInfo, geo.Position_t* aNearestPos)
        {
            SetItem(aName, aNearestPos);
            // The clearance text goes under the name; if it is null or empty, the balloon shows
            // the name alone.
            ShowPointBalloon(Lines(mName, Module1.GetClearanceText(aClearInfo)));
        }

        /// <summary>
        /// A business: its name and address in a page that is shown once it has loaded.
        /// </summary>
        public unsafe void YelpProperties(fnd.YelpResult_t* aYelpResult)
        {
            // The open balloon is hidden before the new result replaces mYelpResult and the
            // fields.
            HideProperties();
            mYelpResult = new YelpResult_t(aYelpResult);
            geo.Position_t vPosition;
            Module1.GetYelpResultPosition(aYelpResult, &vPosition);
            // The fields are reset here rather than through SetItem, because the name comes from
            // the wrapped result and not from a native string.
            ClearFields();
            mName = mYelpResult.Name;
            mPosition = new PositionTag_t(&vPosition);
            // A missing display address becomes an empty string, so HtmlEncode and the street
            // field get a non-null value.
            mStreet = mYelpResult.DisplayAddress ?? string.Empty;

            // The street is HTML-encoded, so characters such as < or & in an address show as text
            // instead of being read as markup.
            string vHtml = "<html><body><p>" + System.Net.WebUtility.HtmlEncode(mStreet) + "</p><p>"
                + mYelpResult.ReviewCount + " reviews</p></body></html>";
            YelpBalloonItem_t vBalloon = new YelpBalloonItem_t(mName, vHtml);
            SetupPointActionButtons(vBalloon.ActionButtons);
            vBalloon.DocumentComplete += HandleDocumentComplete;
        }

        /// <summary>
        /// The area is outlined and filled on every map view until the balloon goes.
        /// </summary>
        unsafe void ShowHighlight(mpl.Area_t* aArea)
        {
            // Any earlier highlight is removed first, so only one area stays outlined.
            HideHighlight();
            gdi.Color_t vOutline;
            vOutline.Value = System.Drawing.SystemColors.Highlight.ToArgb();
            gdi.Color_t vFill;
            // The fill uses the same system highlight colour at alpha 64 of 255, about a quarter
            // opaque, so the map shows through while the outline stays solid.
            vFill.Value = System.Drawing.Color.FromArgb(64, System.Drawing.SystemColors.Highlight).ToArgb();
            foreach (NativeInterop.ToolOverlayIntf_t vView in mMapViews)
            {
                // One area is kept per view, keyed by the view; the indexer overwrites any entry
                // already held for that view.
                mHighlightAreas[vView] = vView.CreateArea(aArea, &vOutline, &vFill);
            }
        }

        void HandleCreateWaypointClicked(object aSender, EventArgs aArgs)
        {
            // All address parts and the phone number go with the waypoint, including ones the
            // balloon did not show, such as an exit's postal code.
            Module1.CreateWaypointFromPoint(mName, mPosition, mStreet, mCity, mState, mPostalCode, mCountry, mPhoneNumber);
            HideProperties();
        }

        void HandleAddToItineraryClicked(object aSender, EventArgs aArgs)
        {
            // Only the name and position are passed, so no address parts reach the trip.
            Module1.AddPointToTrip(mName, mPosition);
            HideProperties();
        }

        void HandleCreateRouteFromResultClicked(object aSender, EventArgs aArgs)
        {
            Module1.CreateRouteToPoint(mName, mPosition);
            HideProperties();
        }

        void HandleAddToRouteClicked(object aSender, EventArgs aArgs)
        {
            // As with the trip, only the name and position go to the selected route.
            Module1.AddPointToSelectedRoute(mName, mPosition);
            HideProperties();
        }

        void HandlePrintResultClicked(object aSender, EventArgs aArgs)
        {
            // Unlike the other buttons, this one leaves the balloon open. The name is passed
            // separately, so the lines start at the street.
            Module1.PrintPoint(mName, mPosition, Lines(mStreet, Module1.FormatCityName(mCity, mState, mCountry), mPostalCode, mPhoneNumber));
        }

        unsafe void ShowAuxBalloon(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo)
        {
            SetItem(aName, aNearestPos);
            ShowPointBalloon(Lines(mName, Module1.GetAuxInfoText(aAuxInfo)));
        }

        unsafe void SetItem(Standard.NativeString* aName, geo.Position_t* aPosition)
        {
            // Clearing first stops the address of a previous item from being carried into a
            // waypoint made from this one.
            ClearFields();
            mName = Module1.ToManagedString(aName);
            mPosition = new PositionTag_t(aPosition);
        }

        void ShowPointBalloon(string aText)
        {
            TextBalloonPanel_t vPanel = new TextBalloonPanel_t(aText);
            SetupPointActionButtons(vPanel.ActionButtons);
            Display(vPanel);
        }

        void ClearFields()
        {
            // Empty strings rather than null, so the handlers that format these fields get empty
            // text.
            mName = string.Empty;
            mStreet = string.Empty;
            mPhoneNumber = string.Empty;
            mCity = string.Empty;
            mState = string.Empty;
            mPostalCode = string.Empty;
            mCountry = string.Empty;
        }

        /// <summary>The non-empty lines, one under the other.</summary>
        static string Lines(params string[] aLines)
        {
            // Null and empty entries are dropped, so no blank line appears. For example,
            // Lines("Dock", "", null, "555") gives "Dock" and "555" on two lines, and all-empty
            // input gives an empty string.
            List<string> vLines = new List<string>();
            foreach (string vLine in aLines)
            {
                if (!string.IsNullOrEmpty(vLine))
                {
                    vLines.Add(vLine);
                }
            }
            return string.Join(Environment.NewLine, vLines.ToArray());
        }
    }
}
