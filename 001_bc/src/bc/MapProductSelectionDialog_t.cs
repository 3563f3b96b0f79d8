/*
 * A message box variant whose body is replaced by a drop-down list of map products. The
 * constructor builds the dialog between SuspendLayout and ResumeLayout, and disposes the
 * half-built form if any step throws. Initialize must be called before the dialog is shown: it
 * sets the caption, fills the list, widens the combo box and preselects the first entry.
 * SelectedProduct then reads back the chosen tag.
 */
using NativeGlobals = Module1;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
  class MapProductSelectionDialog_t : MessageBox_t
  {
    private ComboBox mMapCombo;

    public MapProductSelectionDialog_t(Form aOwner)
        : base(aOwner)
    {
      try
      {
        SuspendLayout();

        ComponentResourceManager resources = new ComponentResourceManager(typeof(MapProductSelectionDialog_t));
        resources.ApplyResources(this, "$this");

        mMapCombo = new ComboBox();
        // DropDownList lets the user pick only listed products and never type free text.
        mMapCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        mMapCombo.FormattingEnabled = true;
        mMapCombo.Name = "mMapCombo";

        SwapInCustomElement(mMapCombo);

        DisplayMode(SystemIcons.Information, MessageBoxButtons.OKCancel);

        ResumeLayout();
      }
      catch
      {
        // Disposes the partly built form and rethrows, so its window resources are not left behind
        // for the caller.
        Dispose();
        throw;
      }
    }

    public void Initialize(string aCaption, List<MapProductTag_t> aListOfSelectableMaps)
    {
      Label.Text = aCaption;

      foreach (MapProductTag_t lMap in aListOfSelectableMaps)
      {
        mMapCombo.Items.Add(lMap);
      }


      // Resizing after the items are added lets the combo box grow to fit the longest entry;
      // GrowOnly never shrinks it.
      NativeGlobals.ResizeComboBox(mMapCombo, AutoSizeMode.GrowOnly);

      // Setting SelectedIndex to 0 on an empty list would throw, so an empty list leaves nothing
      // selected and SelectedProduct returns null.
      if (mMapCombo.Items.Count > 0)
      {
        mMapCombo.SelectedIndex = 0;
      }
    }

    public MapProductTag_t SelectedProduct()
    {
      if (mMapCombo.SelectedItem != null)
      {
        // The as cast yields null if an item of another type was somehow added to the list.
        return mMapCombo.Items[mMapCombo.SelectedIndex] as MapProductTag_t;
      }
      return null;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(Boolean disposing)
    {
      if (disposing)
      {
        base.Dispose(true);
      }
    else
      base.Dispose(false);
    }
  }
}
