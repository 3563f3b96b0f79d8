/*
 * Edits one description shared by a list of waypoints. Init shows the common text or a
 * multiple-values placeholder, then Register hooks the text box and the selection's before-change
 * event. ClearControl undoes this through Unregister. Entering the box clears the placeholder and
 * Escape puts back the last shown text. Leaving the box or a selection change writes any new text
 * to every waypoint through HandleDescriptionChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
    partial class BulkNotesPropertyPage_t : NativeInterop.ClearableTabPage_t 
    {

#pragma warning disable 0067
        private System.ComponentModel.Container components = new System.ComponentModel.Container();
        private TextBox mDescription;
        /// <summary>
        /// Text last shown or written; Escape restores it and HandleDescriptionChanged treats it as
        /// unchanged.
        /// </summary>
        private string mDefaultDescription;
        /// <summary>
        /// True while the waypoints are known to hold differing descriptions.
        /// </summary>
        private bool mHasMultiDescription;
        private string mMultiValueStr;
        private List<WaypointTag_t> mWaypoints;

        public BulkNotesPropertyPage_t()
        {
            mMultiValueStr = "(multiple values)";
            InitializeComponent();
        }

        public override void ClearControl()
        {
            Unregister();
        }

        public void Init(List<WaypointTag_t> aWaypoints)
        {
            mWaypoints = aWaypoints;
            this.SuspendLayout();
            this.Enabled = false;
            
            // A user without modify rights can still read the text but cannot type into it.
            mDescription.ReadOnly = Module1.GetUserDataEditor().CanModifyData() ? false : true;

            // Needs at least one waypoint, because the first one's text is the reference.
            WaypointTag_t first = mWaypoints[0];
            mDefaultDescription = first.Description;
            mHasMultiDescription = false;
            foreach (WaypointTag_t waypoint in mWaypoints)
            {
                // Any waypoint differing from the first brings up the placeholder: descriptions
                // "a", "a", "b" show "(multiple values)", while "a", "a", "a" show "a".
                if (!object.ReferenceEquals(waypoint, first) && !mHasMultiDescription && (mDefaultDescription != waypoint.Description))
                {
                    mHasMultiDescription = true;
                    mDefaultDescription = mMultiValueStr;
                }
            }
            mDescription.Text = mDefaultDescription;
            Register();
            this.Enabled = true;
            this.ResumeLayout();
        }

        void HandleDescriptionEnter(object sender, EventArgs e)
        {
            // The handler removes itself so it runs once per edit; HandleDescriptionValidating
            // adds it back when the box is left.
            mDescription.Enter -= new EventHandler(HandleDescriptionEnter);
            if (mHasMultiDescription)
            {
                // With mixed values the box opens empty, so the placeholder is not edited as if it
                // were real text.
                mDescription.Text = string.Empty;
            }
            else
            {
                mDefaultDescription = mDescription.Text;
            }
        }

      void HandleDescriptionKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
      {
         if (e.KeyCode == System.Windows.Forms.Keys.Escape)
         {
            // With mixed values this puts the placeholder back, which HandleDescriptionChanged
            // then ignores, so nothing is written.
            mDescription.Text = mDefaultDescription;
            mDescription.Parent.Focus();
         }
      }

        void HandleDescriptionValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Pending text is written before the Enter handler is re-armed for the next edit.
            HandleDescriptionChanged();
            mDescription.Enter += HandleDescriptionEnter;
            if (mHasMultiDescription && string.IsNullOrEmpty(mDescription.Text))
            {
                mDescription.Text = mMultiValueStr;
                mDefaultDescription = mMultiValueStr;
            }
        }

        /// <summary>
        /// An edited description (not the shown one, nor the multiple-values text) goes to every
        /// waypoint and becomes the shown one.
        /// </summary>
        void HandleDescriptionChanged()
        {
            string text = mDescription.Text;
            if (mWaypoints == null || text == mDefaultDescription || text == mMultiValueStr)
            {
                return;
            }
            foreach (WaypointTag_t waypoint in mWaypoints)
            {
                waypoint.Description = text;
            }
            // Once written, all waypoints share this text, so the page no longer shows mixed
            // values.
            mDefaultDescription = text;
            mHasMultiDescription = false;
        }

        void HandleBeforeSelectionChanged()
        {
            // Writes the typed text to the waypoints bound now, before the selection moves on.
            HandleDescriptionChanged();
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theOuterLayout;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkNotesPropertyPage_t));
            this.mDescription = new System.Windows.Forms.TextBox();
            theOuterLayout = new System.Windows.Forms.TableLayoutPanel();
            theOuterLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // theOuterLayout
            // 
            resources.ApplyResources(theOuterLayout, "theOuterLayout");
            theOuterLayout.Controls.Add(this.mDescription, 0, 0);
            theOuterLayout.Name = "theOuterLayout";
            // 
            // mDescription
            // 
            this.mDescription.AcceptsReturn = true;
            this.mDescription.AcceptsTab = true;
            theOuterLayout.SetColumnSpan(this.mDescription, 3);
            resources.ApplyResources(this.mDescription, "mDescription");
            this.mDescription.MinimumSize = new System.Drawing.Size(4, 30);
            this.mDescription.Name = "mDescription";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(theOuterLayout);
            this.MinimumSize = new System.Drawing.Size(310, 220);
            this.Name = "BulkNotesPropertyPage_t";
            theOuterLayout.ResumeLayout(false);
            theOuterLayout.PerformLayout();
            this.ResumeLayout(false);
        }

        void Register()
        {
            // The selection event is shared, so every Register needs a matching Unregister or the
            // page keeps reacting after it is cleared.
            Module1.GetSelection().Events().BeforeSelectionChanged += HandleBeforeSelectionChanged;

            mDescription.Enter += HandleDescriptionEnter;
            mDescription.Validating += HandleDescriptionValidating;
            mDescription.KeyDown += HandleDescriptionKeyDown;
        }

        void Unregister()
        {
            Module1.GetSelection().Events().BeforeSelectionChanged -= HandleBeforeSelectionChanged;

            mDescription.Enter -= HandleDescriptionEnter;
            mDescription.Validating -= HandleDescriptionValidating;
            mDescription.KeyDown -= HandleDescriptionKeyDown;
        }
#pragma warning restore 0067
    }
}
