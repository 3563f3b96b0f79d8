using System;
using System.Collections.Generic;
using System.Drawing;

namespace bc
{
	/// <summary>
	/// Extends IDisposable, so each instance should be disposed by its user.
	/// </summary>
	internal interface FeatureJoinIntf_t : IDisposable
	{
		#region Events
		event EventHandler AbortJoin;
		#endregion

		#region Methods
		/// <summary>
		/// The feature operations all take the nested FeatureIntf_t type.
		/// </summary>
		void MoveFeatureUp(FeatureJoinIntf_t.FeatureIntf_t aFeature);

		void MoveFeatureDown(FeatureJoinIntf_t.FeatureIntf_t aFeature);

		void ReverseFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature);

		void RemoveFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature);

		void HighlightFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature);

		void Finish();

		void Rollback();
		#endregion

		#region Properties
		List<FeatureJoinIntf_t.FeatureIntf_t> Features
		{
			get;
		}
		#endregion

		string Caption();

		Icon Icon();

		/// <summary>
		/// One feature in the join list: the dialog shows it by its ToString (the name) and the
		/// join releases it.
		/// </summary>
		interface FeatureIntf_t : IDisposable
		{
		}
	}
}
