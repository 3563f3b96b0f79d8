/*
 * Hosts a new FindComboBox_t inside a tool strip and exposes it as FindComboBox. Disposing runs
 * ReleaseResources first, then the base disposal.
 */
using System.Windows.Forms;

namespace bc
{
  public class FindComboBoxControlHost_t : ToolStripControlHost
  {
    public FindComboBoxControlHost_t()
      : base(new FindComboBox_t())
    {
    }

    private void ReleaseResources()
    {
    }

    public Control FindComboBox
    {
      get
      {
        return Control;
      }
    }

    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing)
      {
        try
        {
          ReleaseResources();
          // The finally still runs after this return, so the base disposal follows
          // ReleaseResources even if it throws. The call with false below is reached only from the
          // finalizer path.
          return;
        }
        finally
        {
          base.Dispose(true);
        }
      }

      base.Dispose(false);
    }
  }
}
