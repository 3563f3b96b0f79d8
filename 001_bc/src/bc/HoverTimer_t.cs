/*
 * Tracks mouse hover for map tooltips. CreateHoverBox centres a square on the point and starts a
 * WinForms timer, whose tick is raised again as HoverTimerTick only while tooltips are enabled.
 * NeedNewHoverBox tells the caller when a new box is due, and GoDormant clears the box. The
 * tooltip flag and delay are read from user settings at construction and read again on each
 * MapToolTipSettingChanged, which also stops the timer.
 */
namespace bc
{
using System;
using System.Windows.Forms;
using System.Drawing;
using NativeInterop;
using bv;
using System.Runtime.CompilerServices;
using System.Threading;

internal partial class HoverTimer_t : IDisposable
	{
	public UInt32 HoverTimeOut
		{get { return (UInt32) mTimer.Interval; } set { mTimer.Interval = (Int32) value;}}

	public event EventHandler HoverTimerTick;

	//dtor

	/// <summary>
	/// Stops the timer and leaves the user settings, which outlive the hover box.
	/// </summary>
	private void DisposeManagedResources()
		{
		mTimer.Stop();
		mTimer.Tick -= new EventHandler( this.HandleTimerTick );
		Module1.GetUserSettings().MapToolTipSettingChanged -= 
						new UserSettingsEventHandler_t( HandleTooltipSettingChanged );
		mTimer.Dispose();
		} // DisposeManagedResources

	protected virtual void Dispose( bool aDisposing )
		{
		if ( aDisposing )
			{ DisposeManagedResources(); }
		} // Dispose

	public void StopTimer()
		{ mTimer.Stop(); }

	public void CreateHoverBox( int aX, int aY )
		{
		if ( mDisplayMapTooltip )
			{
			Int32 size = (Int32) mRectangeSize;
			// Example: a size of 20 gives an offset of 10, so a point at (100, 50) yields a 20 by
			// 20 box from (90, 40). With an odd size such as 21, the offset rounds down to 10.
			Int32 offset = size/ (Int32) 2;
			mHoverRect = new Rectangle( aX - offset, aY - offset, size, size );
			mTimer.Start();
			} // if
		} // CreateHoverBox

	public Boolean NeedNewHoverBox( Point aPoint )
		{ return mDisplayMapTooltip && mHoverRect.IsEmpty || ! mHoverRect.Contains( aPoint );}

	public void GoDormant()
		{
		mHoverRect = Rectangle.Empty;
		mTimer.Stop();
		} // GoDormant

	public HoverTimer_t( Int32 aRectangleSize )
		{
		mTimer = (System.Windows.Forms.Timer) new System.Windows.Forms.Timer();

		mHoverRect = Rectangle.Empty;
		mRectangeSize = aRectangleSize;
		mDisplayMapTooltip = Module1.GetUserSettings().DisplayMapTooltip;
		mTimer.Interval = (Int32) Module1.GetUserSettings().MapToolTipDelay;

		mTimer.Tick += new EventHandler( this.HandleTimerTick );
		Module1.GetUserSettings().MapToolTipSettingChanged += 
						new UserSettingsEventHandler_t( HandleTooltipSettingChanged );
		} // HoverTimer_t

	private void HandleTimerTick( Object sender, EventArgs e )
		{
		if ( mDisplayMapTooltip )
			{
			if ( HoverTimerTick != null )
				{ HoverTimerTick( sender, e ); }
			} // if
		} // HandleTimerTick

	private void HandleTooltipSettingChanged()
		{
		mTimer.Stop();
		mTimer.Interval = (Int32) Module1.GetUserSettings().MapToolTipDelay;
		mDisplayMapTooltip = Module1.GetUserSettings().DisplayMapTooltip;
		} // HandleTooltipSettingChanged

	public void Dispose()
		{
		Dispose( true );
		GC.SuppressFinalize( this );
		}

	private System.Windows.Forms.Timer mTimer;
	private Rectangle mHoverRect;
	private Int32 mRectangeSize;
	private Boolean mDisplayMapTooltip;
	} // HoverTimer_t 
} // bc
