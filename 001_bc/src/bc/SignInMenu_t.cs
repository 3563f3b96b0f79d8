/*
 * Sign-in drop-down menu with entries to sign in, create an account, sign out and toggle cloud
 * storage, each passing its click to Module1. InitializeComponent builds the items with text from
 * the class's resources. Each time the drop-down opens, it is resized to its measured preferred
 * size.
 */
namespace bc {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal unsafe partial class SignInMenu_t : ToolStripMenuItem {
        private ToolStripMenuItem mSignInMenuItem;
        private ToolStripMenuItem mCreateAccountMenuItem;
        private ToolStripMenuItem mSignOutMenuItem;
        private ToolStripMenuItem mCloudStorageToggleMenuItem;
        private Container components = null;

        private void _Dispose() {
            if(components != null) {
                components.Dispose();
            }
        }

        private void InitializeComponent() {
            ToolStripSeparator theSeparator = new ToolStripSeparator();
            theSeparator.Name = "theSeparator";
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SignInMenu_t));

			resources.ApplyResources(theSeparator, "theSeparator");
            
            // 
            // mSignInMenuItem
            // 
            this.mSignInMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSignInMenuItem.Name = "mSignInMenuItem";
			resources.ApplyResources(this.mSignInMenuItem, "mSignInMenuItem");
			this.mSignInMenuItem.Click += new System.EventHandler(this.HandleSignInMenuItemClicked);
			// 
			// mCreateAccountMenuItem
			// 
			this.mCreateAccountMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCreateAccountMenuItem.Name = "mCreateAccountMenuItem";
			resources.ApplyResources(this.mCreateAccountMenuItem, "mCreateAccountMenuItem");
			this.mCreateAccountMenuItem.Click += new System.EventHandler(this.HandleCreateAccountMenuItemClicked);
			// 
			// mSignOutMenuItem
			// 
			this.mSignOutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mSignOutMenuItem.Name = "mSignOutMenuItem";
			resources.ApplyResources(this.mSignOutMenuItem, "mSignOutMenuItem");
			this.mSignOutMenuItem.Click += new System.EventHandler(this.HandleSignOutMenuItemClicked);
			// 
			// mCloudStorageToggleMenuItem
			// 
			this.mCloudStorageToggleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mCloudStorageToggleMenuItem.Name = "mCloudStorageToggleMenuItem";
			resources.ApplyResources(this.mCloudStorageToggleMenuItem, "mCloudStorageToggleMenuItem");
			this.mCloudStorageToggleMenuItem.Click += new System.EventHandler(this.HandleCloudStorageToggleClicked);
			this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSignInMenuItem,
            this.mCreateAccountMenuItem,
            this.mSignOutMenuItem,
            theSeparator,
            this.mCloudStorageToggleMenuItem});
			resources.ApplyResources(this, "$this");
			this.DropDownOpening += new System.EventHandler(this.HandleOpening);
		}

        /// <summary>
        /// Measures the drop-down with no size limit, then sets it one pixel larger in each
        /// direction than it asks for; a preferred 150 by 90 becomes 151 by 91.
        /// </summary>
        private void HandleOpening(object sender, EventArgs e) {
            Size preferredSize = this.DropDown.GetPreferredSize(Size.Empty);

            // Auto-sizing is turned off first, otherwise the drop-down would recompute its size
            // and override the values set below.
            this.DropDown.AutoSize = false;
            this.DropDown.Width = preferredSize.Width+1;
            this.DropDown.Height = preferredSize.Height+1;
        }
        
        private void HandleSignInMenuItemClicked(object sender, System.EventArgs e) {
            Module1.LoginGuiController().LogIn();
		}

        private void HandleCreateAccountMenuItemClicked(object sender, System.EventArgs e) {
            Module1.CreateAccount(Module1.Enterprise());
		}

        private void HandleSignOutMenuItemClicked(object sender, System.EventArgs e) {
            Module1.LoginGuiController().LogOut();
		}

        /// <summary>
        /// Turns the signed-in user's cloud storage on or off.
        /// </summary>
        private void HandleCloudStorageToggleClicked(object sender, System.EventArgs e) {
            Module1.ToggleCloudStorage();
        }

        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool aIsDisposing) {
            if(aIsDisposing) {
                try {
                    _Dispose();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }
        public enum SignInViewState_t {
            eSignedIn,
            eSignedOut
        };
    }
}
