namespace bc
{
	/// <summary>
	/// Inserting vias into a leg of the active route: CanInsert finds the leg nearest the mouse,
	/// Start and AddPoints put the points into that leg.
	/// </summary>
	internal partial class CommonRouteInsert_t
	{
		public CommonRouteInsert_t()
		{
			mClosestLeg = new NativeInterop.NativeViaIterator();
		}

		/// <summary>
		/// True when the active route has a leg near the search position; the leg is kept for the
		/// insert and its two ends are put in aInsertLine for the rubber band.
		/// </summary>
		public override unsafe bool CanInsert(geo.Position_t* aSearchPosition, geo.Polyline_t* aInsertLine, Tool_t.ToolTarget_t aTarget)
		{
			Module1.ResetVectorEnd((Standard.NativePositionVector*)((byte*)aInsertLine + 4));
			if (mInserting || !Module1.GetActiveDataManager().ActiveRouteIsKnown())
			{
				return mInserting;
			}
			mClosestLeg.Reset(Module1.FindClosestRouteLeg(Module1.GetActiveDataManager().ActiveRoute(), aSearchPosition, aInsertLine, aTarget.NearestSearch));
			return mClosestLeg.Get() != null;
		}

		/// <summary>
		/// Puts the first points into the leg found by CanInsert; the cursor stays where the via was
		/// dropped.
		/// </summary>
		public override unsafe bool Start(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			if (!CanContinueAdding())
			{
				return false;
			}
			mInserting = true;
			mPreserveCursorPosition = true;
			return AddPoints(aPolyline, aTarget, aNearestResultIntf);
		}

		/// <summary>
		/// Inserts the points into the kept leg; the leg then runs from the last inserted via, so
		/// further points follow them.
		/// </summary>
		public override unsafe bool AddPoints(geo.Polyline_t* aPolyline, Tool_t.ToolTarget_t aTarget, App.Core.NearestResult* aNearestResultIntf)
		{
			if (!CanContinueAdding())
			{
				return false;
			}
			mAdding = true;
			try
			{
				return Module1.InsertRouteVias(Module1.GetActiveDataManager().ActiveRoute(), mClosestLeg.Get(), aPolyline, aNearestResultIntf);
			}
			finally
			{
				mAdding = false;
			}
		}
	}
}
