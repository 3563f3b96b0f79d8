using System;
using System.Runtime.ExceptionServices;
using bc;

namespace BaseCamp {
// Begin class CloudStorageConflictDevice_t
  /// <summary>
  /// This is a fake device to representing a potential conflict with different
  /// cloud sync sources.
  /// </summary>
  internal class CloudStorageConflictDevice_t : RemovableMedia_t {
// Begin field String CloudStorageConflictDevice_t::mUsername
    private string mUsername;
// End field String CloudStorageConflictDevice_t::mUsername

// Begin field RemovableMedia_t CloudStorageConflictDevice_t::mGdxDevice
    private readonly clr.RemovableMediaPtr_t mGdxDevice;
// End field RemovableMedia_t CloudStorageConflictDevice_t::mGdxDevice

// Begin property CloudStorageConflictDevice_t::Username
    public string Username
    {
      get { return mUsername; }
    }
// End property CloudStorageConflictDevice_t::Username

// Begin property CloudStorageConflictDevice_t::CanRename
    public override bool CanRename
    {
      // A placeholder only allows deletion; renaming, sending, editing, importing and creating
      // data are all refused.
      get { return false; }
    }
// End property CloudStorageConflictDevice_t::CanRename

// Begin property CloudStorageConflictDevice_t::CanDelete
    public override bool CanDelete
    {
      get { return true; }
    }
// End property CloudStorageConflictDevice_t::CanDelete

// Begin property CloudStorageConflictDevice_t::CanSendDataTo
    public override bool CanSendDataTo
    {
      get { return false; }
    }
// End property CloudStorageConflictDevice_t::CanSendDataTo

// Begin property CloudStorageConflictDevice_t::CanEditData
    public override bool CanEditData
    {
      get { return false; }
    }
// End property CloudStorageConflictDevice_t::CanEditData

// Begin property CloudStorageConflictDevice_t::CanImportData
    public override bool CanImportData
    {
      get { return false; }
    }
// End property CloudStorageConflictDevice_t::CanImportData

// Begin property CloudStorageConflictDevice_t::CanCreateData
    public override bool CanCreateData
    {
      get { return false; }
    }
// End property CloudStorageConflictDevice_t::CanCreateData

// Begin method CloudStorageConflictDevice_t::UpdateDevice
    public void UpdateDevice()
    {
      // Refreshes the placeholder by receiving data again.
      ReceiveData();
    }
// End method CloudStorageConflictDevice_t::UpdateDevice

// Begin method CloudStorageConflictDevice_t::Release
    public void Release()
    {
    }
// End method CloudStorageConflictDevice_t::Release

// Begin method CloudStorageConflictDevice_t::Dispose
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing) {
        try {
          // The base device is disposed before mGdxDevice, and the finally makes sure mGdxDevice
          // is released even if the base throws.
          base.Dispose(true);
        } finally {
          ((IDisposable)mGdxDevice).Dispose();
        }
      } else {
        base.Dispose(false);
      }
    }
// End method CloudStorageConflictDevice_t::Dispose
  }
// End class CloudStorageConflictDevice_t
} //end of namespace BaseCamp
