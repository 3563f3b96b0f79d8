using System;

namespace bc
{
	/// <summary>
	/// A map position handed between the forms, balloons and properties pages. It keeps its own
	/// native copy of the position, so the caller's position may go away.
	/// </summary>
	internal unsafe class PositionTag_t : IDisposable
	{
		private geo.Position_t* mPosition;

		public PositionTag_t(geo.Position_t* aPosition)
		{
			mPosition = (geo.Position_t*)Module1.@new((uint)sizeof(geo.Position_t));
			*mPosition = *aPosition;
		}

		~PositionTag_t()
		{
			Dispose(false);
		}

		public geo.Position_t* NativePosition
		{
			get { return mPosition; }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool aDisposing)
		{
			if (mPosition != null)
			{
				Module1.delete(mPosition);
				mPosition = null;
			}
		}
	}
}
