/*
 * Divide-tool behavior for tracks. Initialize stores the tool, and Select subscribes TrackChanged
 * to the active data's before-change, updated and deleted track events. Deselect removes those
 * same three subscriptions, so Select and Deselect are meant to be called in pairs.
 */
using System;
using System.Windows.Forms;

namespace bc
{
	internal partial class TrackDivide_t: FeatureDivideIntf_t, IDisposable
	{
		private FeatureDivideTool_t mTool;

public TrackDivide_t()
		{
		}

		private void ReleaseResources ()
		{
		}

		
		public virtual void Initialize (FeatureDivideTool_t aTool)
		{
			mTool = aTool;
		}

		
		public virtual void Select ()
		{
			Module1.GetActiveData().Events().BeforeActiveTrackChange += new ActiveDataEventHandler_t(this.TrackChanged);
			Module1.GetActiveData().Events().ActiveTrackUpdated += new ActiveDataEventHandler_t(this.TrackChanged);
			Module1.GetActiveData().Events().ActiveTrackDeleted += new ActiveDataEventHandler_t(this.TrackChanged);
		}

		
		public virtual void Deselect ()
		{
			// Removal works with a new delegate because delegates to the same method and target
			// compare equal. Removing a handler that is not subscribed has no effect.
			Module1.GetActiveData().Events().BeforeActiveTrackChange -= new ActiveDataEventHandler_t(this.TrackChanged);
			Module1.GetActiveData().Events().ActiveTrackUpdated -= new ActiveDataEventHandler_t(this.TrackChanged);
			Module1.GetActiveData().Events().ActiveTrackDeleted -= new ActiveDataEventHandler_t(this.TrackChanged);
		}


		protected virtual void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
	}

}
