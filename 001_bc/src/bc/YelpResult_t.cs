/*
 * Find result for a Yelp search hit, built over a native fnd.YelpResult_t that is passed to the
 * base as a generic result of type eYelp, with read-only rating, review, photo and address
 * properties.
 */
namespace bc
{
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using NativeInterop;
using System.Runtime.CompilerServices;

internal class YelpResult_t : FindResult_t
	{
	public unsafe YelpResult_t( fnd.YelpResult_t* aResult )
		: base( (fnd.ResultIntf_t*)aResult, ResultType_t.eYelp )
		{}
	public override bool HasProperties
		{get { return true;}}
	public string RatingImageLink
		{get{ return mRatingImageLink;}}
	public UInt32 ReviewCount
		{get{ return mReviewCount;}}
	public string PhotoLink
		{get{ return mPhotoLink;}}
	public string DisplayAddress
		{get{ return mDisplayAddress;}}

	/// <summary>
	/// Stores the reported position in mSearchLocation, replacing any earlier one.
	/// </summary>
	private void HandleYelpResultLocationSearchSucceeded( object aSender, PositionTag_t aLocation )
		{ mSearchLocation = aLocation; }

	private string mRatingImageLink;
	private UInt32 mReviewCount;
	private string mPhotoLink;
	private string mDisplayAddress;
	private YelpResultLocator_t mLocationRequest;
	private PositionTag_t mSearchLocation;
	} // YelpResult_t
} // bc
