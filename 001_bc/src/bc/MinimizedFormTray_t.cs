/*
 * Keeps one borderless tray window, absent from the taskbar and shared through a lazily created
 * singleton, parked at the bottom-left of a parent control with one button per minimized form.
 * MoveToTray creates an animator for the form, and MinimizeToTray adds a hidden button and
 * animates the form toward it. The animation-complete handler then reveals the button and disposes
 * that animator. Clicking a button shows its form again and removes the button, and closing a form
 * that is in the tray removes its buttons. Each change raises TrayChanged, which hides the empty
 * tray or shows it on its first button. Initialize must run before the tray follows its parent.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
  partial class MinimizedFormTray_t : Form
  {
    public event EventHandler TrayChanged;
    public event EventHandler MinimizeFinished;

    //-----------------------------------------------------------------------------
    public void Initialize (Form aOwner, Control aParentControl)
    {
      // Both the parent control and the owner form are watched, because either one moving or
      // resizing shifts where the tray belongs on screen.
      Owner = aOwner;
      mParentControl = aParentControl;
      mParentControl.LocationChanged += HandleParentMoved;
      mParentControl.SizeChanged += HandleParentMoved;

      Owner.LocationChanged += HandleParentMoved;
      Owner.SizeChanged += HandleParentMoved;

      // The tray listens to its own TrayChanged event through the singleton, and ReleaseResources
      // removes this handler.
      Instance.TrayChanged += HandleTrayChanged;

      mAnimator = new FormAnimator_t (this);
      RepositionForm ();
    }

    //-----------------------------------------------------------------------------
    public void MoveToTray (Form aForm, string aToolTipText, Image aImage)
    {
      // When no image is given, the animator's thumbnail of the form becomes the button picture.
      // mMinimizingAnimator must be set before MinimizeToTray, which registers and starts it.
      mMinimizingAnimator = new FormAnimator_t (aForm);
      Image imageToDraw = aImage ?? mMinimizingAnimator.ThumbnailImage;

      MinimizeToTray (aForm, aToolTipText, imageToDraw);
    }

    //-----------------------------------------------------------------------------
    public void MoveToTray (Form aForm, string aToolTipText)
    {
      FormAnimator_t aniamtor = new FormAnimator_t (aForm);
      mMinimizingAnimator = aniamtor;
      MinimizeToTray (aForm, aToolTipText, aniamtor.ThumbnailImage);
    }

    //-----------------------------------------------------------------------------
    public void DisplayMessage(Form aForm)
    {
      MinimizedFormTrayButton_t button = GetWindowButton(aForm);
      if (button != null)
        DisplayMessage(button, button.MinimizeMessage);
    }

    //-----------------------------------------------------------------------------
    [return: MarshalAs(UnmanagedType.U1)]
    public bool ContainsForm(Form aForm)
    {
      return GetWindowButton(aForm) != null;
    }
    //-----------------------------------------------------------------------------
    //! Returns the singleton instance -- creating if necessary
    public static MinimizedFormTray_t Instance
    {
      get
      {
        // Double-checked locking: the unlocked test skips the lock once the tray exists, and the
        // locked test stops two racing threads from each building a tray.
        if(mInstance == null)
        {
          lock(mSyncLock)
          {
            if(mInstance == null)
              mInstance = new MinimizedFormTray_t();
          }
        }

        return mInstance;
      }
    }

    //-----------------------------------------------------------------------------
    //! Private constructor for singleton instance
    private MinimizedFormTray_t()
    {
      try
      {
        // Required for Windows Form Designer support
        InitializeComponent ();
        mMessageBalloonToolTip = new System.Windows.Forms.ToolTip();
        mMessageBalloonToolTip.IsBalloon = true;
      }
      catch
      {
        // If InitializeComponent fails, the partly built form is disposed before the exception is
        // rethrown.
        base.Dispose (true);
        throw;
      }
    }

    //-----------------------------------------------------------------------------
    //! Hides the tray when it is empty and shows it when it receives its first form
    void HandleTrayChanged(object sender, EventArgs e)
    {
      // Show runs only when the count is exactly 1, which is on the first button; with more
      // buttons the tray is already visible. The fade-out then dims the tray until the mouse
      // enters a button.
      if (mFlowLayoutPanel.Controls.Count == 0)
        Hide ();
      else if (mFlowLayoutPanel.Controls.Count == 1)
      {
        Show ();

        if (mAnimator != null)
          mAnimator.FadeOut ();
      }
    }

    //-----------------------------------------------------------------------------
    //! Handles the parent control being moved or resized
    void HandleParentMoved(object sender, EventArgs e)
    {
      RepositionForm ();
    }

        void HandleMouseEnter(object sender, EventArgs e)
    {
      if (mAnimator != null){
        mAnimator.FadeIn ();
      }
    }

        void HandleMouseLeave(object sender, EventArgs e)
    {
      if (mAnimator != null)
      {
        // Moving from one button onto another, or onto the tray's own background, keeps the tray
        // faded in. It fades out only when the pointer is outside the tray's client area in screen
        // coordinates.
        Point mousePosition = Control.MousePosition;
        Rectangle trayClientRect = ClientRectangle;
        trayClientRect = RectangleToScreen(trayClientRect);

        if (!trayClientRect.Contains (mousePosition))
          mAnimator.FadeOut ();
      }
    }

    //-----------------------------------------------------------------------------
    void HandleRestoreFromTray(object sender, EventArgs e)
    {
      MinimizedFormTrayButton_t irButton = sender as MinimizedFormTrayButton_t;
      if (irButton != null)
      {
        // The handlers are detached before the button is dropped, so the removed button keeps no
        // links back to the tray.
        irButton.MouseLeave -= HandleMouseLeave;
        irButton.MouseEnter -= HandleMouseEnter;

        Form irForm = irButton.Form;
        if (irForm != null)
        {
          // Removal and the form's Show happen only when the button still has a form, but
          // TrayChanged is raised either way.
          mFlowLayoutPanel.Controls.Remove (irButton);
          irForm.Show ();
          irForm.FormClosing -= HandleWindowInTrayClosing;
        }
      }

      if (TrayChanged != null)
        TrayChanged (sender, e);
    }

    //-----------------------------------------------------------------------------
    void HandleWindowInTrayClosing(object sender, FormClosingEventArgs e)
    {
      Button irButton = GetWindowButton ((Form)sender);
      Form irForm = (Form)sender;
      irForm.FormClosing -= HandleWindowInTrayClosing;

      if (irButton != null)
      {
                // The loop repeats until no button for this form is left, removing every such
                // button, and each pass hides the balloon tooltip shown on the main window.
                do
                {
                    mFlowLayoutPanel.Controls.Remove (irButton);
                    irButton = GetWindowButton((Form)sender);
                    System.Windows.Forms.Form mainWindowInstance = Module1.GetApplication().MainWindowHandle;
                    mMessageBalloonToolTip.Hide (mainWindowInstance);
                }while(irButton != null);
        if (TrayChanged != null)
          TrayChanged (this, new EventArgs());
      }
    }

    //-----------------------------------------------------------------------------
    void HandleMinimizeAnimationComplete(Object sender, EventArgs _)
    {
      // The button stayed hidden during the animation and is revealed only now. MinimizeFinished
      // receives the button as sender and null arguments.
      MinimizedFormTrayButton_t irButton = GetWindowButton (sender as Form);

      if (irButton != null)
      {
        irButton.Visible = true;
        if (MinimizeFinished != null)
          MinimizeFinished (irButton, null);
      }

      FormAnimator_t irAnimator;
      // This form's animator is dropped from the map, unhooked and disposed. mMinimizingAnimator
      // is cleared only if it is that same object, because a later MoveToTray may already have
      // replaced it.
      if (sender is Form && mMinimizingAnimators.TryGetValue ((Form)sender, out irAnimator))
      {
        mMinimizingAnimators.Remove ((Form)sender);
        irAnimator.MinimizeAnimationFinished -= HandleMinimizeAnimationComplete;

        ((IDisposable)irAnimator).Dispose ();
        if (irAnimator == mMinimizingAnimator)
          mMinimizingAnimator = null;
      }
    }

    //-----------------------------------------------------------------------------
    //! Sizes the tray to its buttons and keeps it on the bottom left corner of the parent control
    private void RepositionForm()
    {
      if (mParentControl == null)
        return;

      // The tray is at least 45 by 45, the size of one button, even when empty. For example, a
      // parent height of 600 and a tray height of 45 put the tray at (0, 555) in the parent,
      // converted to screen coordinates for the form's Location.
      Size panelSize = mFlowLayoutPanel.GetPreferredSize (Size.Empty);
      Size = new Size (Math.Max (panelSize.Width, 45), Math.Max (panelSize.Height, 45));
      Location = mParentControl.PointToScreen (new Point (0, mParentControl.Height - Height));
    }

    //-----------------------------------------------------------------------------
    //! Shows aMessage in a balloon over the button, on the main window (where it is hidden again)
    private void DisplayMessage(MinimizedFormTrayButton_t aButton, string aMessage)
    {
      // A null or empty message shows nothing. Otherwise the balloon is placed on the main window
      // at the button's centre, translated into the main window's client coordinates, and stays up
      // for 5000 ms.
      if (string.IsNullOrEmpty (aMessage))
        return;

      Form mainWindow = Module1.GetApplication().MainWindowHandle;
      Point buttonCenter = aButton.PointToScreen (new Point (aButton.Width / 2, aButton.Height / 2));
      Point balloonPoint = mainWindow.PointToClient (buttonCenter);
      mMessageBalloonToolTip.Show (aMessage, mainWindow, balloonPoint, 5000);
    }

    //-----------------------------------------------------------------------------
    private void ReleaseResources()
    {
      ParentFollow_t.Stop(mParentControl, Owner, HandleParentMoved);
      TrayChanged -= HandleTrayChanged;
      if (mAnimator != null)
        ((IDisposable)mAnimator).Dispose ();
      if (mMinimizingAnimator != null)
        ((IDisposable)mMinimizingAnimator).Dispose ();
      mMessageBalloonToolTip.Dispose ();
    }

    //-----------------------------------------------------------------------------
    private MinimizedFormTrayButton_t GetWindowButton(Form aForm)
    {
      // This is a linear search by form that returns the first matching button, or null.
      foreach (Control control in mFlowLayoutPanel.Controls)
      {
        MinimizedFormTrayButton_t irButton = control as MinimizedFormTrayButton_t;
        if (irButton != null && irButton.Form == aForm)
          return irButton;
      }

      return null;
    }

    //-----------------------------------------------------------------------------
    private void MinimizeToTray(Form aForm, String aToolTipText, Image aImage)
    {
      // An existing button for the form is reused, so minimizing the same form again only replays
      // the animation.
      MinimizedFormTrayButton_t irButton = GetWindowButton (aForm);

      if (irButton == null)
      {
        irButton = new MinimizedFormTrayButton_t( aForm, aToolTipText);
        irButton.Image = aImage;
        irButton.BackColor = SystemColors.ButtonFace;
        irButton.Size = new Size(45, 45);
        irButton.Click += HandleRestoreFromTray;
        mToolTip.SetToolTip (irButton, aForm.Text);
        mFlowLayoutPanel.Controls.Add (irButton);
        RepositionForm ();
        irButton.MouseLeave += HandleMouseLeave;
        irButton.MouseEnter += HandleMouseEnter;
        irButton.Margin = new Padding (0);
        // The button stays hidden until HandleMinimizeAnimationComplete reveals it, so it appears
        // when the animation reaches it.
        irButton.Visible = false;

        aForm.FormClosing += HandleWindowInTrayClosing;

        if (TrayChanged != null)
          TrayChanged (irButton, new EventArgs());
      }

      // The indexer assignment replaces any earlier animator entry for the same form.
      mMinimizingAnimators[aForm] = mMinimizingAnimator;
      mMinimizingAnimator.MinimizeAnimationFinished += HandleMinimizeAnimationComplete;
      mMinimizingAnimator.MinimizeTo (irButton);
    }


    #region Fields

    private Control mParentControl;

    private static readonly object mSyncLock = new object();

    private static MinimizedFormTray_t mInstance;

    private FormAnimator_t mAnimator;

    private FormAnimator_t mMinimizingAnimator;

    private Dictionary<Form, FormAnimator_t> mMinimizingAnimators = new Dictionary<Form, FormAnimator_t> ();

    private ToolTip mToolTip;

    private ToolTip mMessageBalloonToolTip;

    private FlowLayoutPanel mFlowLayoutPanel;

    #endregion

    #region mfc Methods

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(
      [MarshalAs(UnmanagedType.U1)] 
      bool aDisposing)
    {
      if (aDisposing)
      {
        try
        {
          ReleaseResources ();
        }
        finally
        {
          base.Dispose (aDisposing); 
        }
      }
      else
      {
        base.Dispose (aDisposing);
      }
    }

    #endregion

    #region Windows Form Controls

    //-----------------------------------------------------------------------------

    //! Required designer variable.
    private System.ComponentModel.IContainer components;

    //-----------------------------------------------------------------------------
    //! Required method for Designer support - do not modify
    //! the contents of this method with the code editor.
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.mToolTip = new System.Windows.Forms.ToolTip (this.components);
      mMessageBalloonToolTip = new System.Windows.Forms.ToolTip(this.components);
      mMessageBalloonToolTip.IsBalloon = true;
      this.mFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel ();
      this.SuspendLayout ();
      // 
      // mFlowLayoutPanel
      // 
      this.mFlowLayoutPanel.AutoSize = true;
      this.mFlowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.mFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mFlowLayoutPanel.Location = new System.Drawing.Point(0, 0);
      this.mFlowLayoutPanel.MinimumSize = new System.Drawing.Size(1, 1);
      this.mFlowLayoutPanel.Name = "mFlowLayoutPanel";
      this.mFlowLayoutPanel.Size = new System.Drawing.Size(483, 60);
      this.mFlowLayoutPanel.TabIndex = 0;
      // 
      // MinimizedFormTray_t
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
      this.ClientSize = new System.Drawing.Size(483, 60);
      this.Controls.Add (this.mFlowLayoutPanel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "MinimizedFormTray_t";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "MinimizedFormTray";
      this.ResumeLayout (false);
      this.PerformLayout ();

    }

    #endregion
  }
}
