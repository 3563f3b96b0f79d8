namespace bc
{
using System;
using System.Drawing;
using System.Windows.Forms;

/* 
	Work-around the Picture Box "feature" that says you can't set the tab/focus
	stop in MSDN: "If you are specifying tabbing and tab order on your form, any
	PictureBox controls cannot be tabbed to directly on the form even if you set
	its TabStop property to true. To make sure that a PictureBox receives the
	focus in this situation, include a handler for its MouseDown event." Kind of
	wishy-washy and non-consistent with other controls, but whatever.
*/

internal class FocusablePictureBox_t : PictureBox
	{
	/// <summary>
	/// Selectable must be set, or TabStop alone does not make the box focusable.
	/// </summary>
	public FocusablePictureBox_t()
		{
		SetStyle( ControlStyles.Selectable, true ); // PictureBox does not as-is allow focus/tab-stop 
		TabStop = true;
		} // FocusablePictureBox_t
	
	protected override void OnMouseDown ( MouseEventArgs aArgs )
		{
		// Takes focus on click because tabbing to a PictureBox is not guaranteed.
		Focus();
		base.OnMouseDown( aArgs );
		} // OnMouseDown

	/// <summary>
	/// Repaint so the focus rectangle appears.
	/// </summary>
	protected override void OnEnter ( EventArgs aArgs )
		{
		Invalidate();
		base.OnEnter( aArgs );
		} // OnEnter

	/// <summary>
	/// Repaint so the focus rectangle is removed.
	/// </summary>
	protected override void OnLeave ( EventArgs aArgs )
		{
		Invalidate();
		base.OnLeave( aArgs );
		} // OnLeave

	protected override void OnPaint ( PaintEventArgs aArgs )
		{
		// Focus rectangle is drawn after the image so it stays on top.
		base.OnPaint( aArgs );
		if ( Focused )
			{
			Rectangle rect = ClientRectangle;
			ControlPaint.DrawFocusRectangle( aArgs.Graphics, rect );
			} // if
		} // OnPaint
	} // FocusablePictureBox_t
} // bc
