/*
 * Runs a list of startup modules on a BackgroundWorker and collects their outcome. Each Module_t
 * records its own state and message in Run through SetAllOk, SetFixableError or SetCriticalError.
 * The initializer then reads NeedsFixing and HasCriticalError to decide the overall result. After
 * a fixable result, Fix calls Fix on the flagged modules, and GetFixableAreas and GetCriticalError
 * supply text for the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;

using bq;

namespace bc
{
  internal class InitializerBase_t
  {
    public enum ModuleState_t
    {
      /// <summary>
      /// State until Run records one; a module left here counts as neither fixable nor critical.
      /// </summary>
      eCreated,
      eRunOk,
      eFixableProblem,
      eCriticalError,
    }

    public enum InitializerResult_t
    {
      eSucceed,
      eCancelled,
      eFixableProblem,
      eCriticalError,
    };

    public abstract class Module_t
    {
      protected void SetAllOk()
      {
        string lErrorMessage = string.Empty;

        mModuleState = ModuleState_t.eRunOk;
        mErrorMessage = lErrorMessage;
      }

      protected void SetFixableError(string aErrorMessage)
      {
        mModuleState = ModuleState_t.eFixableProblem;
        mErrorMessage = aErrorMessage;
      }

      protected void SetCriticalError(string aErrorMessage)
      {
        mModuleState = ModuleState_t.eCriticalError;
        mErrorMessage = aErrorMessage;
      }

      protected void SetDescriptors(string aAreaName, string aRunDescriptor, string aFixDescriptor)
      {
        mAreaName = aAreaName;
        mRunDescriptor = aRunDescriptor;
        mFixDescriptor = aFixDescriptor;
      }

      public Module_t()
      {
        mModuleState = ModuleState_t.eCreated;
        mErrorMessage = string.Empty;
        mAreaName = string.Empty;
        mRunDescriptor = string.Empty;
        mFixDescriptor = string.Empty;
      }

      public string ErrorMessage
      {
        get { return mErrorMessage; }
      }

      public string AreaName { get { return mAreaName; } }
      public string RunDescriptor { get { return mRunDescriptor; } }
      public string FixDescriptor { get { return mFixDescriptor; } }

      public bool NeedsFixing
      {
        get
        {
          bool lResult = (mModuleState == ModuleState_t.eFixableProblem);
          return lResult;
        }
      }

      public bool HasCriticalError
      {
        get
        {
          bool lResult = (mModuleState == ModuleState_t.eCriticalError);
          return lResult;
        }
      }

      public abstract void Run(BackgroundWorker aWorker);
      public abstract void Fix(BackgroundWorker aWorker);

      private void SetState(ModuleState_t aState, string aErrorMessage)
      {
        mModuleState = aState;
        mErrorMessage = aErrorMessage;
      }

      private ModuleState_t mModuleState;
      private string mErrorMessage;
      private string mAreaName;
      private string mRunDescriptor;
      private string mFixDescriptor;
    }

    public class TestModule_t : Module_t
    {
      public TestModule_t(int aId, string aAreaName, bool aForceFixup)
      {
        mId = aId;
        mForceFixup = aForceFixup;
        // Example: aId 1 gives 500 % 3 + 500 = 502 ms, aId 2 gives 501 and aId 3 gives 500,
        // because the product is taken modulo 3 before the 500 is added.
        mSleepTime = aId * 500 % 3 + 500;
        SetDescriptors(aAreaName, "Running " + aAreaName, "Fixing " + aAreaName);
      }

      public override void Run(BackgroundWorker aWorker)
      {
        Thread.Sleep(mSleepTime);

        if (mForceFixup)
        {
          SetFixableError(AreaName + ": Exception details");
        }
        else
        {
          SetAllOk();
        }
      }

      public override void Fix(BackgroundWorker aWorker)
      {
        Thread.Sleep(mSleepTime);
      }

      private int mId;
      private bool mForceFixup;
      private int mSleepTime;
    }

    public InitializerBase_t()
    {
      // Added before any subclass constructor body runs, so this module is always first in the run
      // order.
      mModuleCollection.Add(new InitializeGFIDatabaseModule_t());
    }

    public void AddModule(Module_t aModule)
    {
      mModuleCollection.Add(aModule);
    }

    public InitializerResult_t Run(BackgroundWorker aWorker)
    {
      InitializerResult_t lResult = InitializerResult_t.eSucceed;

      foreach (Module_t lModule in mModuleCollection)
      {
        // Checked before each module; a module that is already running is not interrupted.
        if (aWorker.CancellationPending)
        {
          return InitializerResult_t.eCancelled;
        }
        //                                  int progressPercentage, object? userState
        aWorker.ReportProgress(-1, lModule.RunDescriptor);
        lModule.Run(aWorker);

        // A fixable problem lets the loop go on so later modules still run, while a critical error
        // stops it at once. Example: fixable then critical returns eCriticalError and skips the
        // rest.
        if (lModule.NeedsFixing)
        {
          lResult = InitializerResult_t.eFixableProblem;
        }
        else if (lModule.HasCriticalError)
        {
          return InitializerResult_t.eCriticalError;
        }
      }

      return lResult;
    }

    public void Fix(BackgroundWorker aWorker)
    {
      foreach (Module_t lModule in mModuleCollection)
      {
        if (aWorker.CancellationPending)
        {
          // Cancellation ends fixing quietly; the caller gets no result from this method.
          break;
        }

        // Modules that ran fine or hit a critical error are skipped.
        if (lModule.NeedsFixing)
        {
          aWorker.ReportProgress(-1, lModule.FixDescriptor);
          lModule.Fix(aWorker);
        }
      }
    }

    public List<string> GetFixableAreas()
    {
      List<string> lResults = new List<string>();

      foreach (Module_t lModule in mModuleCollection)
      {
        if (lModule.NeedsFixing)
        {
          lResults.Add(lModule.AreaName);
        }
      }

      return lResults;
    }

    public string GetCriticalError()
    {
      foreach (Module_t lModule in mModuleCollection)
      {
        if (lModule.HasCriticalError)
        {
          // Only the first critical module's message is returned, and an empty string when there
          // is none.
          return lModule.ErrorMessage;
        }
      }

      return string.Empty;
    }

    /// <summary>
    /// Modules run in the order they were added.
    /// </summary>
    private List<Module_t> mModuleCollection = new List<Module_t>();
    private InitializerResult_t mResult;
  }
}
