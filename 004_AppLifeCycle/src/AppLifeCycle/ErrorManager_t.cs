using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Dorleren;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace AppLifeCycle
{
  /// <summary>
  /// This is the complement to the native ErrorManager class.
  /// </summary>
  unsafe partial class ErrorManager_t : IDisposable
  {
    /// <summary>
    /// This lock guards only the first creation of the singleton in Instance.
    /// </summary>
    private static readonly object mSyncLock = new object();
    private static ErrorManager_t mInstance = null;
    #region Data Members

    /// <summary>
    /// Null providers are never added, so this list can be walked without null checks.
    /// </summary>
    private List<ErrorTextProviderIntf_t> mTextProviders = new List<ErrorTextProviderIntf_t>();
    private List<string> mAdditionalData = new List<string>();
    /// <summary>
    /// This starts as an empty string rather than null, so LastErrorIdentifier always returns a
    /// non-null value.
    /// </summary>
    private string mLastErrorIdentifier = String.Empty;

    #endregion

    #region Properties

    /// <summary>
    /// Double-checked creation, as in SoftwareUpdateManager_t.Instance. The private constructor
    /// makes this the only way to get an instance.
    /// </summary>
    public static ErrorManager_t Instance
    {
      get
      {
        if (mInstance == null)
        {
          lock (mSyncLock)
          {
            if (mInstance == null)
            {
              mInstance = new ErrorManager_t();
            }
          }
        }
        return mInstance;
      }
    }

    public static bool InstanceExists
    {
      get
      {
        return (mInstance != null);
      }
    }

    #endregion

    #region ErrorManager_t Creation
    private ErrorManager_t()
    {
    }

    private void Destroy()
    {
    }

    /// <summary>
    /// Called by .NET when the object is to be locked down, typically at program termination.
    /// </summary>
    /// <param name="aNormalDestruction">
    /// Most of the time this param will be true, however if the spurious editor calls the shutdown callback
    /// instead process termination occurs we should not touch any managed objects.  In that case this param
    /// will be false.
    /// </param>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool aNormalDestruction)
    {
    }
    #endregion
    
    #region IDisposable Members

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    #endregion
    
    #region Public interface, wraps native calls

    public void ReportErrorLog()
    {
    }

    /// <summary>
    /// A null provider is ignored without error. The same provider added twice is stored twice.
    /// </summary>
    public void AddErrorTextProvider(ErrorTextProviderIntf_t aTextProvider)
    {
      if (aTextProvider != null)
      {
        mTextProviders.Add(aTextProvider);
      }
    }

    /// <summary>
    /// Null and empty strings are dropped. Duplicates are kept, in the order they were reported.
    /// </summary>
    public void ReportAdditionalData(string aData)
    {
      if (!String.IsNullOrEmpty(aData))
      {
        mAdditionalData.Add(aData);
      }
    }

    public string LastErrorIdentifier()
    {
      return mLastErrorIdentifier;
    }

    #endregion


  }
}
