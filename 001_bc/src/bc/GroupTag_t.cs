/*
 * Represents a display group that heads either a data device or a plain named section, with the
 * editing rights of an ordinary group switched off. The device constructor copies the device's
 * name and its folder and drop capabilities into fields, then attaches the group under the device
 * manager's group; the name constructor leaves both capabilities false. Properties that depend on
 * the device read it live, so once Dispose or ClearPrimaryDevice drops the reference they fall
 * back to base behaviour or null, while the two copied capabilities keep their constructor values.
 * The collapsed flag is read from user settings at creation and written back on each change.
 */
using System;
using System.Runtime.ExceptionServices;

namespace bc
{
    internal class GroupTag_t : DisplayGroup_t
    {
        private string mName;
        private DataDevice_t mDevice;
        /// <summary>
        /// Captured once at construction; together with mValidDropTarget it also gates
        /// CanCreateDataInChild.
        /// </summary>
        private bool mCanAddNewFolder;
        private bool mValidDropTarget;
        private bool mCollapsed;

        // Primary Group Constructor
        public GroupTag_t(DataDevice_t aDevice)
        {
            mDevice = aDevice;

            try
            {
                Initialize(aDevice.DeviceName);
                // Set after Initialize, which resets both capability flags to false; reversing the
                // order would lose the device's values.
                mCanAddNewFolder = mDevice.SupportsAddingFolders;
                mValidDropTarget = mDevice.CanSendDataTo;

                // SetParent comes last, so a group whose earlier setup throws is never attached;
                // the catch then disposes the base part and rethrows.
                SetParent(Module1.GetDeviceManager().Group);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        public GroupTag_t(string aName)
        {
            try
            {
                Initialize(aName);
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            // Only an explicit dispose drops the device reference, and the finally makes sure base
            // cleanup runs even if releasing throws.
            if (A_0)
            {
                try
                {
                    ReleaseDevice();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(A_0);
        }

        private void ReleaseDevice()
        {
            mDevice = null;
        }

        public override DisplayGroup_t GetMergeTarget(DisplayGroup_t aGroup)
        {
            if (mDevice != null)
            {
                // ADM-capable devices let the user pick or name the target in a dialog prefilled
                // with the incoming group's name; cancelling, or closing without a group, yields
                // null, and the dialog is disposed on every path. Other devices choose the target
                // themselves.
                if (mDevice.SupportsAdmFiles)
                {
                    AdmFileSelectionDialog_t dialog = null;

                    try
                    {
                        dialog = new AdmFileSelectionDialog_t(Module1.GetApplication().MainWindowHandle,this);
                        dialog.DefaultName = aGroup.Name;

                        if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                        {
                            return null;
                        }

                        if (dialog.DisplayGroup == null)
                        {
                            return null;
                        }

                        return dialog.DisplayGroup;
                    }
                    finally
                    {
                        if (dialog != null)
                            dialog.Dispose();
                    }
                }
                
                return mDevice.GetMergeTarget(aGroup);
            }

            // With no device, as for a named group or after the device is cleared, there is
            // nothing to merge into.
            return null;
        }

        public override bool IsReady
        {
            get
            {
                if (mDevice != null)
                {
                    return mDevice.IsReady;
                }

                return base.IsReady;
            }
        }

        public override string Name
        {
            get
            {
                return mName;
            }
        }

        public override bool CanDelete
        {
            get
            {
                return false;
            }
        }

        public override bool CanRemove
        {
            get
            {
                return false;
            }
        }

        public override bool CanRename
        {
            get
            {
                return false;
            }
        }

        public override bool CanDuplicate
        {
            get
            {
                return false;
            }
        }

        public override bool CanCreateChild
        {
            get
            {
                return mCanAddNewFolder;
            }
        }

        public override DisplayGroup_t CreateChild()
        {
            return CreateChild(String.Empty);
        }

        public override bool CanBeSelected
        {
            get
            {
                // CanBeSelected and IsSeparator are exact opposites: only a group whose device
                // supports ADM files is selectable, and every other one, named groups included,
                // draws as a separator.
                if ((mDevice != null) && mDevice.SupportsAdmFiles)
                    return true;

                return false;
            }
        }

        public override bool IsSeparator
        {
            get
            {
                if ((mDevice != null) && mDevice.SupportsAdmFiles)
                    return false;

                return true;
            }
        }

        public override unsafe DataStore_t* DataStore
        {
            get
            {
                // ADM-capable devices keep their data in the group's own store from the base
                // class; other devices expose their store directly.
                if ((mDevice != null) && (!mDevice.SupportsAdmFiles))
                    return mDevice.DataStore;

                return base.DataStore;
            }
        }

        public override bool CanSendDataTo
        {
            get
            {
                return mValidDropTarget;
            }
        }

        public override bool CanCreateData
        {
            get
            {
                return false;
            }
        }

        public override bool CanCreateDataInChild
        {
            get
            {
                // Both copied flags must be true, so a named group always answers false.
                return mValidDropTarget && mCanAddNewFolder;
            }
        }

        public override bool CanDeleteData
        {
            get
            {
                return false;
            }
        }

        public override bool CanImportData
        {
            get
            {
                return false;
            }
        }

        public override bool CanRemoveData
        {
            get
            {
                return false;
            }
        }

        public override bool CanEditData
        {
            get
            {
                return false;
            }
        }

        public override bool CanCollapse
        {
            get
            {
                // An empty group has nothing to hide, so it cannot collapse.
                if (Children.Count == 0)
                    return false;

                return true;
            }
        }
        
        public override bool Collapsed
        {
            get
            {
                return mCollapsed;
            }
        }

        public override void SetCollapsed(bool aValue)
        {
            // Settings are written only on an actual change; calling SetCollapsed(true) twice
            // writes once.
            if (Collapsed != aValue)
            {
                mCollapsed = aValue;

                Module1.GetUserSettings().IsDisplayGroupCollapsed(this,aValue);
            }
        }

        public DataDevice_t Device
        {
            get
            {
                return mDevice;
            }
        }

        public void ClearPrimaryDevice()
        {
            // Same effect as the release done on disposal, but the group stays alive;
            // CanSendDataTo and CanCreateChild keep answering from the values copied at
            // construction.
            mDevice = null;
        }

        private void Initialize(string aName)
        {
            mName = aName;
            mCanAddNewFolder = false;
            mValidDropTarget = false;
            // mName is already set when this object is handed to the settings lookup.
            mCollapsed = Module1.GetUserSettings().IsDisplayGroupCollapsed(this);
            mIsGroup = true;
        }
    }
}
