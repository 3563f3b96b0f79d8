namespace bc
{
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using NativeInterop;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

// Search Result object for users from a database.
internal partial class UserResult_t : FindResult_t
{
	/// <summary>
	/// Balloon opened for this result's properties; null when none is shown.
	/// </summary>
	private BalloonPopupIntf_t mPropertiesBalloon;
	private unsafe gdb.Database_t* mDatabase;
	private UserDataKey_t mKey;

	public UserDataKey_t Key
	{
		get														{ return mKey;}
	} // Key

	public unsafe gdb.Database_t* ResultDatabase
	{
		get														{ return mDatabase;}
	} // ResultDatabase

	/// <summary>
	/// A found item has a balloon: its name at the result's position, with More Info.
	/// </summary>
	public override bool HasProperties
	{
		get														{ return true; }
	} // HasProperties

	public override unsafe void DisplayProperties()
		{
		HideProperties();
		long vPosition;
		Module1.GetResultPosition( NativeResult, (geo.Position_t*)&vPosition );
		TextBalloonPanel_t vPanel = new TextBalloonPanel_t( mKey.Name );
		vPanel.ActionButtons.MoreInfoButton.Visible = true;
		vPanel.ActionButtons.MoreInfoButton.Click += HandleMoreInfoClicked;
		mPropertiesBalloon = Module1.GetBalloonManager().AddControl( vPanel, new PositionTag_t( (geo.Position_t*)&vPosition ), BalloonPopupIntf_t.BalloonPriority_t.eSingleton );
		mPropertiesBalloon.Closable = true;
		mPropertiesBalloon.ShowPopup();
		} // DisplayProperties

	/// <summary>
	/// Runs the base hide first, then removes our balloon from the manager and drops the reference,
	/// so a second call does nothing.
	/// </summary>
	public override void HideProperties()
		{
		base.HideProperties();

		// hide properties dialog
		if ( mPropertiesBalloon != null )
			{
			Module1.GetBalloonManager().RemoveBalloon( mPropertiesBalloon );
			mPropertiesBalloon = null;
			} // if
		} // HideProperties

	/// <summary>
	/// Properties are shown only if the selection accepted this result's key.
	/// </summary>
	private void HandleMoreInfoClicked( object aSender, EventArgs aArgs )
		{
		// update the curr selection with our more info result,
		// then show the properties.
		if ( Module1.GetSelection().Set( mKey ) )
			{ Module1.GetUserDataEditor().ShowProperties(); }
		} // HandleMoreInfoClicked


	private void DisposeManagedResources()
		{ HideProperties(); } // DisposeManagedResources

	/// <summary>
	/// Managed cleanup runs in a try so the base dispose still happens if it throws.
	/// </summary>
	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose( bool aDisposing )
		{
		if ( aDisposing )
			{
			try
				{ DisposeManagedResources(); }
			finally
				{ base.Dispose( aDisposing ); }
			}
		else
			{ base.Dispose( aDisposing ); }
		} // Dispose

	} // UserResult_t
} // bc
