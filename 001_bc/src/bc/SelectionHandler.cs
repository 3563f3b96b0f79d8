/*
 * Has the same shape as System.EventHandler, but is a distinct delegate type.
 */
using System;

namespace bc
{
    delegate void SelectionHandler( object sender, EventArgs e );
}
