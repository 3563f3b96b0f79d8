using bc;
using Standard;

namespace av
{
	internal partial class BuildRequest_t
	{
		/// <summary>
		/// A request over one group limited to some of its tracks: the request keeps its own copy
		/// of the track list, which it frees when disposed.
		/// </summary>
		public unsafe BuildRequest_t(DisplayGroup_t aSource, TrackList* aTracks) : this(aSource)
		{
			mTargetTrackIds.Reset(Module1.CopyTrackList(aTracks));
		}

		/// <summary>A request over one group limited to one of its tracks.</summary>
		public unsafe BuildRequest_t(DisplayGroup_t aSource, Database.TrackId_t* aTrackId) : this(aSource)
		{
			mTargetTrackIds.Reset(Module1.CreateTrackList(aTrackId));
		}
	}
}
