/*
 * Shows a geocache waypoint's properties in a tab: a details panel, the description, the hints
 * with an encode and decode button, and a button that marks the cache found or not found.
 * ShowProperties binds the control to a waypoint and its cache, fills each part and subscribes to
 * their change events. HideProperties undoes that, and Dispose calls it through
 * ReleaseManagedResources. A cache data change reruns the description, hints and found-button
 * setup, while a symbol change only refreshes the button.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using gdb;

namespace bc
{
   internal partial class GeoCachePropertiesTab_t : UserControl, NativeInterop.PropertiesControlIntf_t
   {
      public GeoCachePropertiesTab_t()
      {
        // Stays true until InitializeComponent returns, so a throw there disposes the partly built
        // control before the exception leaves the constructor.
        bool vDisposeNeeded = true;

        try
        {
          InitializeComponent();

          vDisposeNeeded = false;
        }
        finally
        {
          if (vDisposeNeeded) { base.Dispose(true); }
        }
      }

      
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
      protected override void Dispose(bool disposing)
      {
        // ReleaseManagedResources runs first, and the finally still passes the call to the base
        // class if it throws.
        if (disposing)
        {
          try
          {
            ReleaseManagedResources();
          }
          finally
          {
            base.Dispose(true);
          }
        }
        else
        {
          base.Dispose(false);
        }
      }

      
      /// <summary>
      /// aWptTag must not be null, since its GeoCache is read at once. The cache may be null, and
      /// then the description and hints stay empty and no data event is joined.
      /// </summary>
      public void ShowProperties(WaypointTag_t aWptTag)
      {
        mWaypoint = aWptTag;
        mGeoCache = aWptTag.GeoCache;

        // Each new waypoint starts with hints encoded and the find block cleared before the parts
        // below are filled.
        mToggleShowHints = false;
        mDoNotAllowFind = false;

        mDetails.Init(aWptTag);

        InitDescription();
        InitHints();
        SetAllowFoundChange();

        mWaypoint.SymbolChanged += HandleSymbolChanged;
        // Calls the handler once by hand so the button reflects the current symbol without waiting
        // for a change.
        HandleSymbolChanged(this, System.EventArgs.Empty);

        if (mGeoCache != null)
        {
          mGeoCache.DataChanged += HandleGeoCacheDataChanged;
        }
      }

      /// <summary>
      /// Nulling the fields means a repeated call only unbinds the details.
      /// </summary>
      public virtual void HideProperties()
      {
        mDetails.Unbind();

        if (mWaypoint != null)
        {
          mWaypoint.SymbolChanged -= HandleSymbolChanged;

          mWaypoint = null;
        }

        if (mGeoCache != null)
        {
          mGeoCache.DataChanged -= HandleGeoCacheDataChanged;
          mGeoCache = null;
        }
      }

      private void InitializeComponent()
      {
        this.components = new System.ComponentModel.Container();
        this.mDetails = new bc.GeoCacheDetails_t();
        this.mHintsLayout = new System.Windows.Forms.FlowLayoutPanel();
        this.mHints = new System.Windows.Forms.Label();
        this.mShowHints = new System.Windows.Forms.Button();
        this.mTableLayout = new System.Windows.Forms.TableLayoutPanel();
        this.mDescription = new System.Windows.Forms.Label();
        this.mToolTip = new System.Windows.Forms.ToolTip(this.components);
        this.mToggleFoundButton = new System.Windows.Forms.Button();
        this.mHintsLayout.SuspendLayout();
        this.mTableLayout.SuspendLayout();
        this.SuspendLayout();
        this.mDetails.Dock = System.Windows.Forms.DockStyle.Top;
        this.mDetails.Location = new System.Drawing.Point(3, 3);
        this.mDetails.Name = "mDetails";
        this.mDetails.Size = new System.Drawing.Size(594, 13);
        this.mDetails.TabIndex = 9;
        this.mHintsLayout.AutoSize = true;
        this.mHintsLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.mHintsLayout.Controls.Add(this.mHints);
        this.mHintsLayout.Controls.Add(this.mShowHints);
        this.mHintsLayout.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mHintsLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
        this.mHintsLayout.Location = new System.Drawing.Point(0, 38);
        this.mHintsLayout.Margin = new System.Windows.Forms.Padding(0);
        this.mHintsLayout.Name = "mHintsLayout";
        this.mHintsLayout.Size = new System.Drawing.Size(600, 42);
        this.mHintsLayout.TabIndex = 20;
        this.mHints.AutoSize = true;
        this.mHints.Location = new System.Drawing.Point(3, 0);
        this.mHints.Name = "mHints";
        this.mHints.Size = new System.Drawing.Size(31, 13);
        this.mHints.TabIndex = 21;
        this.mHints.Text = "Hints";
        this.mShowHints.AutoSize = true;
        this.mShowHints.Location = new System.Drawing.Point(3, 16);
        this.mShowHints.Name = "mShowHints";
        this.mShowHints.Size = new System.Drawing.Size(75, 23);
        this.mShowHints.TabIndex = 22;
        this.mShowHints.Text = "Decrypt";
        this.mShowHints.UseVisualStyleBackColor = true;
        this.mShowHints.Click += new System.EventHandler(this.HandleShowHintsClicked);
        this.mTableLayout.AutoSize = true;
        this.mTableLayout.ColumnCount = 1;
        this.mTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
        this.mTableLayout.Controls.Add(this.mDetails, 0, 0);
        this.mTableLayout.Controls.Add(this.mHintsLayout, 0, 3);
        this.mTableLayout.Controls.Add(this.mDescription, 0, 2);
        this.mTableLayout.Dock = System.Windows.Forms.DockStyle.Top;
        this.mTableLayout.Location = new System.Drawing.Point(0, 0);
        this.mTableLayout.Name = "mTableLayout";
        this.mTableLayout.RowCount = 4;
        this.mTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
        this.mTableLayout.Size = new System.Drawing.Size(600, 80);
        this.mTableLayout.TabIndex = 0;
        this.mTableLayout.MouseEnter += new System.EventHandler(this.HandleMouseEnter);
        this.mDescription.AutoSize = true;
        this.mDescription.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mDescription.Location = new System.Drawing.Point(3, 25);
        this.mDescription.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
        this.mDescription.Name = "mDescription";
        this.mDescription.Size = new System.Drawing.Size(594, 13);
        this.mDescription.TabIndex = 19;
        this.mDescription.Text = "Description";
        this.mToggleFoundButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.mToggleFoundButton.AutoSize = true;
        this.mToggleFoundButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.mToggleFoundButton.Location = new System.Drawing.Point(572, 4);
        this.mToggleFoundButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
        this.mToggleFoundButton.MinimumSize = new System.Drawing.Size(25, 25);
        this.mToggleFoundButton.Name = "mToggleFoundButton";
        this.mToggleFoundButton.Size = new System.Drawing.Size(25, 25);
        this.mToggleFoundButton.TabIndex = 15;
        this.mToggleFoundButton.UseVisualStyleBackColor = true;
        this.mToggleFoundButton.Click += new System.EventHandler(this.HandleToggleFoundButtonClicked);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoScroll = true;
        this.Controls.Add(this.mToggleFoundButton);
        this.Controls.Add(this.mTableLayout);
        this.Name = "GeoCachePropertiesTab_t";
        this.Size = new System.Drawing.Size(600, 260);
        this.mHintsLayout.ResumeLayout(false);
        this.mHintsLayout.PerformLayout();
        this.mTableLayout.ResumeLayout(false);
        this.mTableLayout.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
      }

      
      private void InitDescription()
      {
        mDescription.Text = String.Empty;

        if (mGeoCache == null) { return; }

        mDescription.Text = mGeoCache.ShortDescriptionString;

        // Short and long descriptions are joined with no separator; a null cache leaves the text
        // empty.
        mDescription.Text += mGeoCache.LongDescriptionString;
      }

      unsafe private void SetAllowFoundChange()
      {
        unchecked
        {
          Symbol_t vIcon = mWaypoint.Symbol;
          var vWptId = mWaypoint.Id;

          // Set when the found state and the symbol disagree: a found waypoint whose symbol is not
          // FINDTYPE, or a not found one whose symbol is not NOTFINDTYPE. A found waypoint showing
          // FINDTYPE gives false, so the button is shown.
          mDoNotAllowFind = (Helpers.IsFound(vWptId) && (vIcon != Symbol_t.FINDTYPE) ||
                     (!Helpers.IsFound(vWptId) && (vIcon != Symbol_t.NOTFINDTYPE))
                    );

          if (mDoNotAllowFind)
          {
            mToggleFoundButton.Visible = false;
            mToggleFoundButton.Enabled = false;
            mToolTip.Hide(mToggleFoundButton);
          }
          else
          {
            ActivateToggleButton();
          }
        }
      }

      /// <summary>
      /// Shows the hints ROT13-encoded as the cache stores them, or decoded while the toggle is on;
      /// the button names the next step. A cache without hints hides the hints row.
      /// </summary>
      private void InitHints()
      {
        string vHints = mGeoCache != null ? mGeoCache.EncodedHints : null;
        mHintsLayout.Visible = !String.IsNullOrEmpty(vHints);
        if (String.IsNullOrEmpty(vHints))
        {
          mHints.Text = String.Empty;
          return;
        }
        // Rot13 is its own inverse, so the stored text is shown as is and one pass decodes it.
        mHints.Text = mToggleShowHints ? Rot13(vHints) : vHints;
        mShowHints.Text = mToggleShowHints ? "Encrypt" : "Decrypt";
      }

      /// <summary>
      /// The geocaching hint code: each Latin letter moves 13 places, everything else stays.
      /// </summary>
      private static string Rot13(string aText)
      {
        char[] vChars = aText.ToCharArray();
        for (int i = 0; i < vChars.Length; i++)
        {
          char c = vChars[i];
          // Example: 'z' is 25, and (25 + 13) % 26 = 12 gives 'm'; 'A' becomes 'N'.
          if (c >= 'a' && c <= 'z') { vChars[i] = (char)('a' + (c - 'a' + 13) % 26); }
          else if (c >= 'A' && c <= 'Z') { vChars[i] = (char)('A' + (c - 'A' + 13) % 26); }
        }
        return new string(vChars);
      }

      /// <summary>
      /// Shows the found toggle, its tool tip naming what a click does for the cache's state.
      /// </summary>
      unsafe private void ActivateToggleButton()
      {
        bool vFound = Helpers.IsFound(mWaypoint.Id);
        mToggleFoundButton.Visible = true;
        mToggleFoundButton.Enabled = true;
        mToggleFoundButton.Text = vFound ? "\u2713" : String.Empty;
        mToolTip.SetToolTip(mToggleFoundButton, vFound ? "Mark as not found" : "Mark as found");
      }

      /// <summary>
      /// Detaches from the waypoint and cache, then frees the designer's components.
      /// </summary>
      private void ReleaseManagedResources()
      {
        // Disposing thus leaves no handler on the waypoint or the cache.
        HideProperties();
        if (components != null)
        {
          components.Dispose();
        }
      }

      private void HandleMouseEnter(object aSender, System.EventArgs aArgs)
      {
        mTableLayout.Focus();
      }

      private void HandleShowHintsClicked(object aSender, System.EventArgs aArgs)
      {
        mToggleShowHints = !mToggleShowHints;
        InitHints();
      }

      private void HandleSymbolChanged(Object aSender, EventArgs aArgs)
      {
        // Uses the flag from the last SetAllowFoundChange; it is not recomputed here.
        if (!mDoNotAllowFind)
        {
          ActivateToggleButton();
        }
      }

      unsafe private void HandleToggleFoundButtonClicked(object sender, EventArgs e)
      {
        unchecked
        {
          // A found cache becomes Unattempted and any other becomes Found; the button is not
          // refreshed in this method.
          if (Helpers.IsFound(mWaypoint.Id))
          {
            Helpers.SetGeoCacheVisit(mWaypoint.Id, GeocacheVisit_t.VisitType_t.Unattempted);
          }
          else
          {
            Helpers.SetGeoCacheVisit(mWaypoint.Id, GeocacheVisit_t.VisitType_t.Found);
          }
        }
      }

      private void HandleGeoCacheDataChanged(Object aSender, EventArgs aArgs)
      {
        // Repeats the setup steps of ShowProperties in the same order but keeps the hints toggle,
        // so decoded hints stay decoded.
        InitDescription();
        InitHints();
        SetAllowFoundChange();
      }

      private GeoCacheTag_t mGeoCache;
      private WaypointTag_t mWaypoint;
      private IContainer components;
      private TableLayoutPanel mTableLayout;
      private GeoCacheDetails_t mDetails;
      private Label mDescription;
      private FlowLayoutPanel mHintsLayout;
      private Label mHints;
      private Button mShowHints;
      /// <summary>
      /// True while hints are shown decoded; ShowProperties resets it.
      /// </summary>
      private bool mToggleShowHints;
      /// <summary>
      /// True when the symbol disagrees with the found state; it hides the found button and keeps
      /// HandleSymbolChanged from showing it.
      /// </summary>
      private bool mDoNotAllowFind;
      private ToolTip mToolTip;
      private Button mToggleFoundButton;
      private Binding mCoordinatesBinding;
   }
}
