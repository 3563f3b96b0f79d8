/*
 * Gathers the display settings from this panel's controls and hands them on. Tooltip settings go
 * onto the ApplicationOptions_t passed in, and the map display values go to
 * Module1.SetMapDisplayOptions. The chosen map font is held as a native handle in mHfont. That
 * handle is created from the default font the first time the font button is clicked, and it is
 * replaced whenever the dialog returns a different font.
 */
using System;
using System.Windows.Forms;

namespace bc
{
    internal unsafe partial class DisplayOptionPanel_t : OptionPanel_t
    {
        /// <summary>
        /// The tooltip choices are application options; the map display choices go to the map.
        /// </summary>
        public override void UpdateAppOptions(ApplicationOptions_t aOptions, System.ComponentModel.CancelEventArgs e)
        {
            aOptions.DisplayMapTooltip = mToolTipCheckBox.Checked;
            // The cast truncates the one-decimal value: 2.7 becomes 2, and the 0.1 minimum becomes
            // 0.
            aOptions.MapTooltipDelay = (int)mDelayControl.Value;
            // mHfont is still IntPtr.Zero here if the font button was never clicked or creating
            // the default font failed.
            Module1.SetMapDisplayOptions(mQuality.Value, mLabelQuantity.Value, mIconSize.Value, mRouteWidth.Value, mTrackWidth.Value, mHfont, (double)m3DMeshElevationExaggeration.Value);
        }

        #region Control Event Handlers
        //==============================================================================
        private void HandleDisplayTooltipCheckChanged(Object aSender, EventArgs aArgs)
        {
            // The delay is only editable while tooltips are on, but UpdateAppOptions still saves
            // its value when they are off.
            mDelayControl.Enabled = mToolTipCheckBox.Checked;
        }

        //==============================================================================
        private void HandleSelectFontClick(object sender, System.EventArgs e)
        {
            FontDialog tFontDialog = null;
            // The handle is built on first use from the default font so the dialog can open on the
            // font currently in effect.
            if (mHfont == System.IntPtr.Zero)
                {
                IntPtr tFont = Module1.CreateFontIndirectW(Module1.GetLogFont(Module1.GetDefaultFont()));
                if (tFont != System.IntPtr.Zero)
                    mHfont = tFont;
                }
            try
            {
                tFontDialog = new FontDialog();
                tFontDialog.FontMustExist = true;
                tFontDialog.ShowEffects = false;
                tFontDialog.AllowScriptChange = false;
                if (mHfont != System.IntPtr.Zero)
                    {
                    try
                        {
                        // If the handle cannot be converted, the dialog keeps its own starting
                        // font and no error is shown.
                        tFontDialog.Font = Module1.FromHfont(mHfont);
                        }
                    catch (System.ArgumentException)
                        { //Just use the current font, don't display the error message.
                        }
                    }
                if (tFontDialog.ShowDialog() == DialogResult.OK)
                {
                    IntPtr tNewFontHandle = Module1.ToHfont(tFontDialog.Font);
                    //ShowDialog seems to return OK if THE USER HITS THE RESET BUTTON
                    //even though we set FontMustExist.  This will display the current
                    //font in that case.
                    if (mHfont != tNewFontHandle)
                        {
                        Module1.DeleteObject(mHfont);
                        mHfont = tNewFontHandle;
                        }
                }
            }
            finally
            {
                // The finally block disposes the dialog even if ShowDialog or the font conversion
                // throws.
                if (tFontDialog != null)
                    tFontDialog.Dispose();
            }
        }
        #endregion
    }
}
