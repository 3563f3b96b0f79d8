/*
 * Ruler tool contract. Targets are added with AddTarget and checked per panel with HasTarget. A
 * measurement starts from a panel and a mouse event, and can be cancelled. The Handle methods
 * match WinForms key and mouse handler signatures, so they can be attached to control events
 * directly.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace bc
{
    interface RulerImplIntf_t
    {
        void AddTarget( Tool_t.ToolTarget_t aTarget );

        void Deselect();

        void Reset();

        void StartRulerMeasurement( Panel aControl, MouseEventArgs aMouseEventArgs );

        void CancelMeasurement();

        [return: MarshalAs(UnmanagedType.U1)]
        bool HasTarget( Panel aTarget );

        void HandleKeyUp(object sender, KeyEventArgs e);

        void HandleMouseEnter(object sender, EventArgs e);

        void HandleMouseLeave(object sender, EventArgs e);

        void HandleMouseDown(object sender, MouseEventArgs e);

        void HandleMouseDoubleClick(object sender, MouseEventArgs e);

        void HandleMouseMove(object sender, MouseEventArgs e);
    }
}
