/*
 * A search box made of an editable combo box and an image button, laid out in a two-column table
 * with a gray border drawn around it. The button click, Enter released in the combo box, and a
 * change of selection all raise SearchInitiated. Edits to the combo box text raise this control's
 * own TextChanged. The owner repopulates the recent-search list with UpdateMRUContents, pushes
 * text in with UpdateSearchString, and reads the current query from SearchText.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace bc
{
  public partial class FindComboBox_t : UserControl
  {
    public FindComboBox_t()
    {
      InitializeComponent();

      // The Tag exposes the inner combo box to code that only holds the user control.
      Tag = mComboBox;
      mComboBox.KeyDown += new KeyEventHandler( ControlBehaviors_t.PreventDingOnEnterKeyDownBehavior );                  
    }
    
    /// <summary>
    /// The items are rebuilt inside Detach_t scopes that name the SelectedIndexChanged and
    /// TextChanged handlers, because clearing the items, clearing the text and setting
    /// SelectedIndex below would otherwise reach those handlers.
    /// </summary>
    public void UpdateMRUContents( List< String > aMruList )
    {
      using( var selectedIndexChangedHandler = new NativeInterop.Detach_t( mComboBox, "SelectedIndexChanged", 
                                                                new EventHandler( HandleSelectedIndexChanged ) ) )
      {
        // The text is read before the items are cleared. Its value decides whether the first
        // recent entry gets selected afterwards.
        String savedSearchText = mComboBox.Text;

        using( var textChangedHandler = new NativeInterop.Detach_t( mComboBox, "TextChanged", 
                                                          new EventHandler( HandleTextChanged ) ) )
        {
          // An empty list clears both the items and the edit text and returns early, so no index
          // is selected.
          if(aMruList.Count == 0)
          {
            mComboBox.Items.Clear();
            mComboBox.Text = String.Empty;                               
            return;
          }

          mComboBox.SuspendLayout();
          mComboBox.Items.Clear();

          foreach( var mru in aMruList )
            mComboBox.Items.Add( mru );

          mComboBox.ResumeLayout();

          // Index 0 is selected only when the box held text before the rebuild. For example, with
          // saved text "abc" and the list ["abc", "x"], the box selects "abc"; with no saved text,
          // the box stays empty.
          if(String.IsNullOrEmpty(savedSearchText))
            return;

          mComboBox.SelectedIndex = 0;     
        }        
      }
    }
    
    public void UpdateSearchString( String aSearchText )
    {
      // The text is compared after trimming, so a box showing "foo " is left alone for "foo". Not
      // assigning the same text avoids raising TextChanged.
      if( mComboBox.Text.Trim() != aSearchText )
        mComboBox.Text = aSearchText;
    }

    public String SearchText
    {
      get { return mComboBox.Text; }
    }

    #region Form overrides
    
    protected override void OnPaint(PaintEventArgs eArgs)
    {
      base.OnPaint(eArgs);
      
      // A 2-pixel light gray rectangle is drawn over the inner table's bounds, which act as the
      // visible frame of the control.
      var r = mTableLayoutPanel.Bounds;

      eArgs.Graphics.DrawRectangle(new Pen(Brushes.LightGray, 2), r);
    }
    #endregion      

    #region Events

    public delegate void InitiateSearchHandler();

    public event InitiateSearchHandler SearchInitiated;

    protected void raise_SearchInitiated()
    {
      // The delegate is copied to a local before the null check. A handler removed between the
      // check and the call then cannot cause a null invocation.
      InitiateSearchHandler searchInitiated = SearchInitiated;

      if (searchInitiated != null)
      {
        searchInitiated();
      }
    }

    public delegate void FindComboTextChanged();

    public event FindComboTextChanged TextChanged;

    protected void raise_TextChanged()
    {
      FindComboTextChanged textChanged = TextChanged;

      if (textChanged != null)
      {
        textChanged();
      }
    }


    #endregion
    #region GUI Handlers

    private void HandleSearchButtonClick(object sender, EventArgs e)
    {
      raise_SearchInitiated();
    }

    /// <summary>
    /// Enter is acted on at key-up. Key-down is given to the shared ControlBehaviors_t handler
    /// attached in the constructor.
    /// </summary>
    private void HandleComboBoxKeyUp(object sender, KeyEventArgs aArgs)
    {
      if(aArgs.KeyCode == Keys.Enter)
        raise_SearchInitiated();
    }

    private void HandleSelectedIndexChanged(object sender, EventArgs e)
    {
      raise_SearchInitiated();
    }

    private void HandleTextChanged(object sender, EventArgs e)
    {
      raise_TextChanged();
    }    
    #endregion


    #region Component Designer generated code    
    

    private void DestroyComponents()
    {
      if (components != null)
      {
        components.Dispose();
      }
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        // The base dispose runs in a finally block, so the control is still torn down if disposing
        // the components throws.
        try
        {
          DestroyComponents();
        }
        finally
        {
          base.Dispose(disposing);
        }
      }
      else
      {
        base.Dispose(false);
      }
    } 


    /// <summary>
    /// The combo box fills a 100-percent column and the button sits in an auto-sized column. The
    /// event wiring here connects the GUI handlers above to the inner controls.
    /// </summary>
    public void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindComboBox_t));
      this.mTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.mComboBox = new System.Windows.Forms.ComboBox();
      this.mSearchButton = new System.Windows.Forms.Button();
      this.mTableLayoutPanel.SuspendLayout();
      this.SuspendLayout();
      // 
      // mTableLayoutPanel
      // 
      this.mTableLayoutPanel.AutoSize = true;
      this.mTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
      this.mTableLayoutPanel.ColumnCount = 2;
      this.mTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.mTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.mTableLayoutPanel.Controls.Add(this.mComboBox, 0, 0);
      this.mTableLayoutPanel.Controls.Add(this.mSearchButton, 1, 0);
      this.mTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.mTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
      this.mTableLayoutPanel.Name = "mTableLayoutPanel";
      this.mTableLayoutPanel.Padding = new System.Windows.Forms.Padding(1);
      this.mTableLayoutPanel.RowCount = 1;
      this.mTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.mTableLayoutPanel.Size = new System.Drawing.Size(397, 26);
      this.mTableLayoutPanel.TabIndex = 0;
      // 
      // mComboBox
      // 
      this.mComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.mComboBox.Location = new System.Drawing.Point(1, 1);
      this.mComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
      this.mComboBox.Name = "mComboBox";
      this.mComboBox.Size = new System.Drawing.Size(369, 21);
      this.mComboBox.TabIndex = 1; 
      this.mComboBox.SelectedIndexChanged += new System.EventHandler(this.HandleSelectedIndexChanged);
      this.mComboBox.KeyUp += new KeyEventHandler( this.HandleComboBoxKeyUp );                  
      this.mComboBox.TextChanged += new EventHandler(this.HandleTextChanged);
      // 
      // mSearchButton
      // 
      this.mSearchButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.mSearchButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("mSearchButton.BackgroundImage")));
      this.mSearchButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.mSearchButton.FlatAppearance.BorderColor = System.Drawing.Color.White;
      this.mSearchButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
      this.mSearchButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
      this.mSearchButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.mSearchButton.Location = new System.Drawing.Point(374, 1);
      this.mSearchButton.Margin = new System.Windows.Forms.Padding(0);
      this.mSearchButton.Name = "mSearchButton";
      this.mSearchButton.Size = new System.Drawing.Size(22, 24);
      this.mSearchButton.TabIndex = 0;
      this.mSearchButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.mSearchButton.UseVisualStyleBackColor = true;
      this.mSearchButton.Click += new System.EventHandler(this.HandleSearchButtonClick);
      // 
      // FindComboBox_t
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.mTableLayoutPanel);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "FindComboBox_t";
      this.Size = new System.Drawing.Size(397, 26);
      this.mTableLayoutPanel.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    private System.Windows.Forms.ComboBox mComboBox;
    private System.Windows.Forms.Button mSearchButton;
    private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel;
    private System.ComponentModel.Container components;
   #endregion     
  }  
}
