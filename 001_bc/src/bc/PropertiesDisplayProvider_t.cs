/*
 * Shows one balloon for a picked feature and tears it down again. ParagraphProperties,
 * PhotoRefProperties, SimpleProperties and AreaHighlightProperties copy the feature name and
 * nearest position into fields and blank the address fields. Each then builds a text,
 * paged-paragraph or photo panel and hands it to Display, which replaces any earlier balloon
 * control and registers the new one with the balloon manager at that position. HideProperties
 * unhooks the action-button handlers that SetupPointActionButtons attached, removes and disposes
 * the control, disposes any Yelp result and erases the highlight areas. A hidden balloon erases
 * only the highlights.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using fnd;
using geo;
using mpl;
using Cli;
using Cli.Infrastructure;
using NativeInterop;
using AppLifeCycle;
using App.Core;
using map;

namespace bc
{
    partial class PropertiesDisplayProvider_t : IDisposable
    {
        // Data
        Control mContentControl;
        /// <summary>
        /// Name and address fields; each entry point here resets the address parts to empty
        /// strings.
        /// </summary>
        String mName;
        String mStreet;
        String mPhoneNumber;
        String mCity;
        String mState;
        String mPostalCode;
        String mCountry;
        
        PositionTag_t mPosition;

        /// <summary>
        /// Disposed and cleared by HideProperties when a balloon is torn down.
        /// </summary>
        YelpResult_t mYelpResult;

        List<NativeInterop.ToolOverlayIntf_t> mMapViews;
        /// <summary>
        /// Highlight area per map view, emptied through Collections.Erase on every hide path.
        /// </summary>
        Dictionary<NativeInterop.ToolOverlayIntf_t, NativeInterop.AreaIntf_t> mHighlightAreas = new Dictionary<NativeInterop.ToolOverlayIntf_t, NativeInterop.AreaIntf_t>();

        /// <summary>
        /// Appends to mMapViews, so repeated calls accumulate entries, duplicates included.
        /// </summary>
        public void Initialize(List<NativeInterop.ToolOverlayIntf_t> aMapViews)
        {
            foreach (NativeInterop.ToolOverlayIntf_t t in aMapViews)
            {
                mMapViews.Add(t);
            }
        }

        /// <summary>
        /// Tide stations and marine charts get no balloon: these bodies are empty, so any balloon
        /// already showing stays as it is.
        /// </summary>
        public unsafe void TideProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, uint aTideStationId, mpl.Map_t* aMap)
        { }

        public unsafe void ParagraphProperties (Standard.NativeString *aName, geo.Position_t* aNearestPos, uint aTextId, mpl.Map_t* aMap) 
        { 
	        mName = Module1.ToManagedString(aName);
            // mPosition has to be set before Display, which reads it to place the balloon.
            mPosition = new PositionTag_t(aNearestPos);
	        mStreet = string.Empty;
	        mPhoneNumber = string.Empty;
	        mCity = string.Empty;
	        mState = string.Empty;
	        mPostalCode = string.Empty;
	        mCountry = string.Empty;

	        PagingTextBox_t panel = new PagingTextBox_t();
            Module1.LoadParagraphText(panel, aTextId, aMap);

	        PageBalloonPanel_t pageBalloon = new PageBalloonPanel_t(Module1.ToManagedString(aName), panel);
	        Display(pageBalloon);
        }

        public unsafe void MarineChartProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type* aAuxInfo, mpl.Map_t* aMap)
        { }

        public unsafe void PhotoRefProperties (Standard.NativeString *aName, geo.Position_t* aNearestPos, MDB_aux_info_tag_type *aAuxInfo,mpl.Map_t *aMap)
        {
	        mName = Module1.ToManagedString(aName);
            mPosition = new PositionTag_t(aNearestPos);
	        mStreet = string.Empty;
	        mPhoneNumber = string.Empty;
	        mCity = string.Empty;
	        mState = string.Empty;
	        mPostalCode = string.Empty;
	        mCountry = string.Empty;

	        Image pictureImage = Module1.LoadPhotoImage((uint)aAuxInfo->mContentRef.mContentId, aMap);
	        // Without an image no new balloon is displayed, although the name and position fields
	        // have already been overwritten.
	        if (pictureImage != null)
	        {
		        PagingPictureBox_t panel = new PagingPictureBox_t(Module1.ToManagedString(aName), pictureImage);

		        PageBalloonPanel_t pageBalloon = new PageBalloonPanel_t(Module1.ToManagedString(aName), panel);
		        Display(pageBalloon);
            }
        }

        public unsafe void SimpleProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, Standard.NativeString* aSecondLine)
        {
	        // An empty name returns before any field changes, leaving the current balloon and its
	        // state intact.
	        if (!HasText(aName))
		        return;

	        mName = Module1.ToManagedString(aName);
            mPosition = new PositionTag_t(aNearestPos);
	        mStreet = string.Empty;
	        mPhoneNumber = string.Empty;
	        mCity = string.Empty;
	        mState = string.Empty;
	        mPostalCode = string.Empty;
	        mCountry = string.Empty;

	        var content = Module1.ToManagedString(aName);
	        // For example, name Harbor and second line Pier 4 give the two-line text Harbor,
	        // newline, Pier 4; an empty second line leaves just the name.
	        if (HasText(aSecondLine))
	        {
                content = content + Environment.NewLine + Module1.ToManagedString(aSecondLine);
	        }

            TextBalloonPanel_t pointPropertiesPanel = new TextBalloonPanel_t(content);

	        // Only simple points get action buttons here; HideProperties unhooks their handlers
	        // again.
	        SetupPointActionButtons(pointPropertiesPanel.ActionButtons);
	        Display(pointPropertiesPanel);
        }

        public unsafe void AreaHighlightProperties(Standard.NativeString* aName, geo.Position_t* aNearestPos, mpl.Area_t* aArea)
        {
            mName = Module1.ToManagedString(aName);
            mPosition = new PositionTag_t(aNearestPos);
            mStreet = string.Empty;
            mPhoneNumber = string.Empty;
            mCity = string.Empty;
            mState = string.Empty;
            mPostalCode = string.Empty;
            mCountry = string.Empty;

            // Area balloons carry just the name and no action buttons.
            var balloon = new TextBalloonPanel_t(mName);
            ShowHighlight(aArea);
            Display(balloon);
        }

        public void HideProperties()
        {
	        // Now hide the property balloons
	        Control ctrl = mContentControl;
	        // With no balloon showing, only the highlight areas are erased.
	        if(ctrl != null)
	        {
                BalloonPropertyActions_t actionButtons = null;

                // Only text balloons and Yelp balloon items expose action buttons; any other
                // control skips the unhooking step.
                TextBalloonPanel_t textBalloon = ctrl as TextBalloonPanel_t;
                YelpBalloonItem_t yelpBalloonItem = ctrl as YelpBalloonItem_t;

                if (textBalloon != null)
                {
                    actionButtons = textBalloon.ActionButtons;
                }
                else if (yelpBalloonItem != null)
                {
                    actionButtons = yelpBalloonItem.ActionButtons;
                }

                // Handlers are removed only from visible buttons, mirroring
                // SetupPointActionButtons, which subscribes exactly the buttons it makes visible.
                if(actionButtons != null)
		        {
			        if(actionButtons.CreateWaypointButton.Visible)
                        actionButtons.CreateWaypointButton.Click -= HandleCreateWaypointClicked;

			        if(actionButtons.CreateRouteFromResultButton.Visible)
                        actionButtons.CreateRouteFromResultButton.Click -= HandleCreateRouteFromResultClicked;

			        if(actionButtons.AddToSelectedRouteButton.Visible)
                        actionButtons.AddToSelectedRouteButton.Click -= HandleAddToRouteClicked;

			        if(actionButtons.PrintButton.Visible)
                        actionButtons.PrintButton.Click -= HandlePrintResultClicked;

			        if (actionButtons.AddToTripButton.Visible)
				        actionButtons.AddToTripButton.Click -= HandleAddToItineraryClicked;
		        }

		        // Removes the control from the balloon manager and disposes it before the Yelp
		        // result is released.
		        DeleteBalloonControl ();

                if (mYelpResult != null)
                {
                    mYelpResult.Dispose();
                    mYelpResult = null;
                }
	        }

	        Collections.Erase(mHighlightAreas);
        }

        void Display (Control aControl)
        {
	        // Any previous control is removed and disposed first, so at most one balloon content
	        // is held at a time; a null argument just clears it.
	        DeleteBalloonControl ();

	        if (aControl != null)
	        {
		        mContentControl = aControl;
		        // Registered at mPosition, so callers must set mPosition beforehand.
		        BalloonPopupIntf_t aBalloon = Module1.GetBalloonManager().AddControl (
			        aControl,
			        mPosition,
			        BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
		        aBalloon.Closable = true;

		        // Visibility changes feed HandleBalloonVisibilityChanged, which erases the
		        // highlights once the balloon is hidden.
		        aBalloon.BalloonVisibilityChanged += HandleBalloonVisibilityChanged;
		        aBalloon.ShowPopup();
	        }
        }

        void SetupPointActionButtons (BalloonPropertyActions_t aActionButtons)
        {
	        // With the trip planner open, the point offers Add to Trip instead of the waypoint and
	        // route buttons; Print is offered in both cases.
	        if (Module1.GetTripPlanner().IsOpen())
	        {
		        aActionButtons.AddToTripButton.Visible = true;
		        aActionButtons.AddToTripButton.Click += HandleAddToItineraryClicked;
	        }
	        else
	        {
		        aActionButtons.CreateWaypointButton.Visible = true;
		        aActionButtons.CreateWaypointButton.Click += HandleCreateWaypointClicked;

                aActionButtons.CreateRouteFromResultButton.Visible = true;
                aActionButtons.CreateRouteFromResultButton.Click += HandleCreateRouteFromResultClicked;

		        aActionButtons.AddToSelectedRouteButton.Visible = true;
		        aActionButtons.AddToSelectedRouteButton.Click += HandleAddToRouteClicked;
	        }
            aActionButtons.PrintButton.Visible = true;
            aActionButtons.PrintButton.Click += HandlePrintResultClicked;
        }

        void DeleteBalloonControl()
        {
	        Control ctrl = mContentControl;
	        if (ctrl != null)
	        {
                Module1.GetBalloonManager().RemoveControl(ctrl);

                IDisposable disposable = ctrl as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }

		        // Cleared even when the control is not disposable, so a second call does nothing.
		        mContentControl = null;
	        }
        }

        void HideHighlight ()
        {
	        Collections.Erase(mHighlightAreas);
        }

        /// <summary>
        /// Displays the sender once its document finishes loading; a sender that is not a control
        /// is ignored.
        /// </summary>
        void HandleDocumentComplete(Object aSender, EventArgs aArgs)
        {
	        Control ctrl = aSender as Control;
            if(ctrl != null)
            {
                Display(ctrl);
            }
        }

        void HandleSelectedMapProductChanged(object aSender, EventArgs aEventArgs)
        {
            // When loading a new map, hide the balloon.
	        HideProperties();
        }

        void HandleBalloonVisibilityChanged(Object aSender, EventArgs aEventArgs)
        {
	        // Looks up the balloon by the current content control; if none is found, nothing is
	        // erased.
	        BalloonPopupIntf_t balloon = Module1.GetBalloonManager().FindBalloon(mContentControl);

            if (balloon != null && balloon.Hidden)
            {
                Collections.Erase(mHighlightAreas);
            }
        }

        /// <summary>
        /// Reads a 32-bit value 16 bytes into the native string object and treats nonzero as having
        /// text; the pointer must be non-null and the native layout must match that offset.
        /// </summary>
        static unsafe bool HasText(Standard.NativeString* aString)
        {
            const int cLengthOffset = 16;
            return *(int*)((byte*)aString + cLengthOffset) != 0;
        }

        #region IDisposable Members

        /// <summary>
        /// Nothing is released here; the balloon is torn down only through HideProperties.
        /// </summary>
        protected virtual void Dispose(bool aDispose)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
