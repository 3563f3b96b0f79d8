/*
 * A base user control that shows one waypoint's name, symbol, position, display mode and dates, in
 * controls a derived class supplies through abstract properties. ShowProperties stores the
 * waypoint, sets editability, selects the display mode, adds the bindings and subscribes to
 * events. HideProperties removes all of these and clears the waypoint, so the two calls go in
 * pairs, and Dispose calls HideProperties. The position box has no binding. While it has focus, a
 * timer parses its text into a preview position, and leaving the box writes that preview to the
 * waypoint when it differs. Display-mode changes flow both ways between the combo and the
 * waypoint.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.ExceptionServices;

using NativeInterop;


namespace bc
{
   /// <summary>
   /// Abstract base class for waypoint properties. This is a UserControl that is used to fill
   /// in the properties tab. This handles waypoints only and provides hooks
   /// for derived classes to handle extra fields differently.
   /// </summary>
   internal abstract partial class WaypointPropertiesTabBase_t : System.Windows.Forms.UserControl, PropertiesControlIntf_t
   {
      /// <summary>
      /// Holds the position waiting to be written. It is null when nothing is pending, set to the
      /// waypoint's position on focus, and replaced on each timer tick.
      /// </summary>
      private PositionTag_t mPreviewPosition;
      private System.Windows.Forms.Timer mPreviewPositionTimer;

      public WaypointPropertiesTabBase_t()
      {
         mPreviewPosition = null;
         mPreviewPositionTimer = new System.Windows.Forms.Timer();
         try
         {
            // At 250 ms the preview follows typing about four times a second.
            mPreviewPositionTimer.Interval = 250;
         }
         catch
         {
            // If setup fails, the control is disposed and the exception is rethrown.
            base.Dispose(true);
            throw;
         }
      }

      public virtual void ShowProperties(WaypointTag_t aWptTag)
      {
         // The waypoint is set first because every later step reads it through this property.
         Waypoint = aWptTag;

         // Is waypoint editable?
         bool isEditable = Module1.GetUserDataEditor().CanModifyData();

         NameText.ReadOnly = !isEditable;
         Symbol.Enabled = isEditable;
         Position.ReadOnly = !isEditable;
         DisplayMode.Enabled = isEditable;

         // Listen for GeoSettings changed.
         Module1.GetSettingsEventsInstance().GeoSettingsChanged += HandleGeoSettingsChanged;

         // Handle waypoint display mode
         if (Module1.IsSupportedDisplayModeTag(Waypoint.DisplayMode))
         {
            DisplayMode.SelectedItem = Waypoint.DisplayMode;
         }
         else
         {
            DisplayMode.SelectedIndex = -1;
         }

         // Listen for change in display mode and update UI accordingly.
         Waypoint.DisplayModeChanged += HandleDisplayModeChanged;
         // The combo handler is attached only after the first selection above, so that selection
         // is not written back to the waypoint.
         DisplayMode.SelectedIndexChanged += HandleDisplayModeComboChanged;

         // The name is written back only on validation, and its Parse handler runs on the typed
         // text before it reaches Name.
         Binding nameBinding = new Binding("Text", Waypoint, "Name",
                        true, DataSourceUpdateMode.OnValidation);
         nameBinding.Parse += Singleton_t<UserDataNamingConverter_t>.Instance.HandleWptNameParse;
         NameText.DataBindings.Add(nameBinding);

         // The position is set as plain text rather than bound; only the focus-loss handler writes
         // it back.
         Position.Text = Module1.FormatPositionWithGeoSettings(Waypoint.Position);
         Symbol.DataBindings.Add("Symbol", Waypoint, "Symbol", false,
                        DataSourceUpdateMode.OnPropertyChanged);
         DateModified.DataBindings.Add("Text", Waypoint, "DateModified", false,
                        DataSourceUpdateMode.OnPropertyChanged);
         DateCreated.DataBindings.Add("Text", Waypoint, "DateCreated", false,
                        DataSourceUpdateMode.OnPropertyChanged);

         Module1.GetDelayedBinding().Register(NameText);
         Module1.GetDelayedBinding().Register(Position);
         Position.GotFocus += HandlePositionGotFocus;
         Position.LostFocus += HandlePositionLostFocus;
         mPreviewPositionTimer.Tick += HandlePositionTimerTick;
         Position.KeyDown += HandlePositionKeyDown;
         PositionPreview.Text = String.Empty;
      }

      private void DisposeManagedResources()
      {
         // Disposal calls HideProperties, which detaches the control from the waypoint and from
         // the shared settings event.
         HideProperties();
         mPreviewPositionTimer.Dispose();
      }

      public virtual void HideProperties()
      {
         Module1.GetDelayedBinding().Unregister(NameText);
         Module1.GetDelayedBinding().Unregister(Position);
         NameText.DataBindings.Clear();
         Position.DataBindings.Clear();
         Symbol.DataBindings.Clear();
         DateModified.DataBindings.Clear();
         DateCreated.DataBindings.Clear();

         // Waypoint may already be null, for example when Dispose follows an explicit
         // HideProperties. Removing handlers that are not attached does nothing.
         if (Waypoint != null)
         {
            Waypoint.DisplayModeChanged -= HandleDisplayModeChanged;
            Waypoint = null;
         }
         DisplayMode.SelectedIndexChanged -= HandleDisplayModeComboChanged;

         Module1.GetSettingsEventsInstance().GeoSettingsChanged -= HandleGeoSettingsChanged;

         Position.GotFocus -= HandlePositionGotFocus;
         Position.LostFocus -= HandlePositionLostFocus;
         mPreviewPositionTimer.Tick -= HandlePositionTimerTick;
         Position.KeyDown -= HandlePositionKeyDown;
         PositionPreview.Text = String.Empty;
      }

      [HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            try
            {
               DisposeManagedResources();
            }
            finally
            {
               base.Dispose(disposing);
            }
         }
         else
         {
            base.Dispose(disposing);
         }
      }

      private void HandleGeoSettingsChanged()
      {
         Module1.GetDelayedBinding().ReadValue(Position);
      }

      private void HandleDisplayModeChanged(object aSender, EventArgs aArgs)
      {
         if (Waypoint != null)
         {
            // For this block, the combo handler is passed to Detach_t so that showing the
            // waypoint's new mode is not written back to the waypoint.
            using (new Detach_t(DisplayMode, "SelectedIndexChanged", HandleDisplayModeComboChanged))
            {
               if (Module1.IsSupportedDisplayModeTag(Waypoint.DisplayMode))
               {
                  DisplayMode.SelectedItem = Waypoint.DisplayMode;
               }
               else
               {
                  DisplayMode.SelectedIndex = -1;
               }
            }
         }
      }

      private void HandleDisplayModeComboChanged(object aSender, EventArgs aArgs)
      {
         if (Waypoint != null)
         {
            // -1 means there is no selection, and an item that is not a DisplayModeTag_t casts to
            // null; in both cases the waypoint is left unchanged.
            if (DisplayMode.SelectedIndex != -1)
            {
               DisplayModeTag_t displayMode = DisplayMode.SelectedItem as DisplayModeTag_t;
               if (displayMode != null)
               {
                  using (new Detach_t(Waypoint, "DisplayModeChanged", HandleDisplayModeChanged))
                  {
                     Waypoint.DisplayMode = displayMode;
                  }
               }
            }
         }
      }

      private void HandlePositionGotFocus(object aSender, EventArgs aArgs)
      {
         mPreviewPositionTimer.Stop();
         // The preview starts as the current position, so leaving before any tick formats the same
         // and writes nothing.
         mPreviewPosition = Waypoint.Position;
         mPreviewPositionTimer.Start();
      }

      private void HandlePositionLostFocus(object aSender, EventArgs aArgs)
      {
         mPreviewPositionTimer.Stop();

         // Update Position field if need be.
         if (mPreviewPosition != null)
         {
            // Positions are compared by their formatted text. A preview that displays the same as
            // the current position, such as the same coordinates typed back, leaves the waypoint
            // unchanged.
            if (String.CompareOrdinal(
               Module1.FormatPositionWithGeoSettings(mPreviewPosition),
               Module1.FormatPositionWithGeoSettings(Waypoint.Position)) != 0)
            {
               Waypoint.Position = mPreviewPosition;
            }
         }
         // The box is always reformatted, so text that never parsed is replaced by the waypoint's
         // stored position.
         Position.Text = Module1.FormatPositionWithGeoSettings(Waypoint.Position);
         PositionPreview.Text = String.Empty;
         mPreviewPosition = null;
      }

      /// <summary>
      /// While the position box has focus, the typed text is read on each tick: a text that
      /// parses becomes the preview position, shown beside the box in the user's format, and is
      /// written to the waypoint when the box loses focus; a text that does not parse clears the
      /// preview.
      /// </summary>
      private void HandlePositionTimerTick(object aSender, EventArgs aArgs)
      {
         try
         {
            // Only FormatException is caught; any other exception from parsing leaves this
            // handler.
            mPreviewPosition = Module1.ParsePosition(Position.Text);
            PositionPreview.Text = Module1.FormatPositionWithGeoSettings(mPreviewPosition);
         }
         catch (FormatException)
         {
            mPreviewPosition = null;
            PositionPreview.Text = String.Empty;
         }
      }

      private void HandlePositionKeyDown(object aSender, KeyEventArgs aArgs)
      {
         if (aArgs.KeyCode == Keys.Escape)
         {
            // Escape stops the timer and drops the preview, so the next focus loss writes nothing
            // and puts the waypoint's position back in the box.
            mPreviewPositionTimer.Stop();
            mPreviewPosition = null;
            PositionPreview.Focus();
         }
      }

      /// <summary>
      /// Derived classes return their own controls here. All of them must exist before
      /// ShowProperties runs, because it uses them without checking for null.
      /// </summary>
      protected abstract ComboBox DisplayMode { get; }
      protected abstract WaypointTag_t Waypoint { get; set; }
      protected abstract WaypointSymbolCombo_t Symbol { get; }
      protected abstract TextBox NameText { get; }
      protected abstract IContainer Components { get; }
      protected abstract TextBox Position { get; }
      protected abstract Label PositionPreview { get; }
      protected abstract ToolTip ToolTip { get; }
      protected abstract FlowLayoutPanel OuterLayout { get; }
      protected abstract Label DateModified { get; }
      protected abstract Label DateCreated { get; }
   }
}
