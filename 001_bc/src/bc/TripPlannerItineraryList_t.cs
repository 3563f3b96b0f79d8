/*
 * Raises a before event and an after event around each base notification, only for the top-level
 * list. Redrawing is suspended across the whole step, so the handlers' changes show at once.
 */
using NativeGlobals = Module1;
using System.Runtime.InteropServices;

namespace bc
{
   internal class TripPlannerItineraryList_t : ControlListTable_t
   {
      public delegate void
      ItineraryListSelectionChangedHandler_t([MarshalAs(UnmanagedType.U1)] bool isSelected);

      public event ItineraryListSelectionChangedHandler_t
      ItineraryListSelectionChanged;
      
      protected void
      raise_ItineraryListSelectionChanged([MarshalAs(UnmanagedType.U1)] bool value0)
      {
         // The local copy keeps the call working if the last handler unsubscribes between the null
         // check and the call.
         ItineraryListSelectionChangedHandler_t eh = this.ItineraryListSelectionChanged;
         if (eh != null) eh(value0);
      }

      public delegate void
      BeforeItineraryListSelectionChangedHandler_t();

      public event BeforeItineraryListSelectionChangedHandler_t
      BeforeItineraryListSelectionChanged;

      protected void
      raise_BeforeItineraryListSelectionChanged()
      {
         BeforeItineraryListSelectionChangedHandler_t eh = this.BeforeItineraryListSelectionChanged;
         if (eh != null) eh();
      }

      public
      TripPlannerItineraryList_t() : base(false)
      {
         // Nothing
      }

      protected override void
      HandleNotify(object sender, ControlListEventArgs e)
      {
         NativeGlobals.GetDrawingHost().SuspendDrawing();
         if (IsTopLevel == true)
         {
            // Raised before base handling so handlers run ahead of any change it makes; the after
            // event then reports IsSelected as it stands afterwards.
            this.raise_BeforeItineraryListSelectionChanged();
         }
         base.HandleNotify(sender, e);
         if (IsTopLevel == true)
         {
            this.raise_ItineraryListSelectionChanged(this.IsSelected);
         }
         NativeGlobals.GetDrawingHost().ResumeDrawing();
      }
   }
}
