using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// The column header of a data list. Each data filter has its own columns, the ones that
	/// FolderDataListHeaderOptions_t keeps an order and a width for (AllDataNameColIndex,
	/// AllDataNameColWidth, ...); the user's order and widths go back to those options. Each
	/// column's Tag is its DataColumnType_t, which the rows read.
	/// </summary>
	internal class FolderDataListHeader_t : IDisposable
	{
		public FolderDataListHeader_t(ListView aList)
		{
			mList = aList;
			mOptions = new FolderDataListHeaderOptions_t();
			mColumns = new Dictionary<DataFilterType_t, ColumnHeader[]>();
			mDetails = true;
		}

		/// <summary>
		/// The columns of a filter, in the order the rows' cells are made.
		/// </summary>
		public ColumnHeader[] GetColumns(DataFilterType_t aFilter)
		{
			ColumnHeader[] vColumns;
			if (!mColumns.TryGetValue(aFilter, out vColumns))
			{
				vColumns = CreateColumns(aFilter);
				mColumns[aFilter] = vColumns;
			}
			return vColumns;
		}

		/// <summary>
		/// Puts the filter's columns on the list, in the user's order.
		/// </summary>
		public void DisplayFilter(DataFilterType_t aFilter)
		{
			SaveColumns();
			mFilter = aFilter;
			mShown = true;
			ShowColumns();
		}

		/// <summary>
		/// All the filter's columns show.
		/// </summary>
		public void DetailsView()
		{
			mDetails = true;
			ShowColumns();
		}

		/// <summary>
		/// Only the symbol and the name show.
		/// </summary>
		public void SimpleView()
		{
			SaveColumns();
			mDetails = false;
			ShowColumns();
		}

		/// <summary>
		/// Back to the default order and widths of every filter's columns.
		/// </summary>
		public void Reset()
		{
			mOptions.Reset();
			mColumns.Clear();
			ShowColumns();
		}

		public void Dispose()
		{
			SaveColumns();
		}

		private void ShowColumns()
		{
			if (!mShown)
			{
				return;
			}
			mList.BeginUpdate();
			try
			{
				mList.Columns.Clear();
				var vShown = new List<ColumnHeader>();
				foreach (ColumnHeader vColumn in GetColumns(mFilter))
				{
					DataColumnType_t vType = (DataColumnType_t)vColumn.Tag;
					if (mDetails || vType == DataColumnType_t.eSymbol || vType == DataColumnType_t.eName)
					{
						mList.Columns.Add(vColumn);
						vShown.Add(vColumn);
					}
				}
				// The user's order is set once all the columns stand.
				vShown.Sort((aLeft, aRight) => ((int)mOptions[SettingName(mFilter, aLeft, "ColIndex")]).CompareTo((int)mOptions[SettingName(mFilter, aRight, "ColIndex")]));
				for (int vIndex = 0; vIndex < vShown.Count; vIndex++)
				{
					vShown[vIndex].DisplayIndex = vIndex;
				}
			}
			finally
			{
				mList.EndUpdate();
			}
		}

		/// <summary>
		/// Keeps the order and widths of the columns shown in all their detail.
		/// </summary>
		private void SaveColumns()
		{
			if (!mShown || !mDetails || !mColumns.ContainsKey(mFilter))
			{
				return;
			}
			foreach (ColumnHeader vColumn in mColumns[mFilter])
			{
				if (vColumn.ListView == mList)
				{
					mOptions[SettingName(mFilter, vColumn, "ColIndex")] = vColumn.DisplayIndex;
					mOptions[SettingName(mFilter, vColumn, "ColWidth")] = vColumn.Width;
				}
			}
			mOptions.Save();
		}

		/// <summary>
		/// One column for each "&lt;filter&gt;&lt;column&gt;ColIndex" setting of the filter.
		/// </summary>
		private ColumnHeader[] CreateColumns(DataFilterType_t aFilter)
		{
			string vPrefix = FilterPrefix(aFilter);
			var vColumns = new List<ColumnHeader>();
			foreach (PropertyInfo vProperty in typeof(FolderDataListHeaderOptions_t).GetProperties())
			{
				Match vMatch = Regex.Match(vProperty.Name, "^" + vPrefix + "(?<column>[A-Za-z]+)ColIndex$");
				DataColumnType_t vType;
				if (!vMatch.Success || !TryColumnType(aFilter, vMatch.Groups["column"].Value, out vType))
				{
					continue;
				}
				string vColumn = vMatch.Groups["column"].Value;
				ColumnHeader vHeader = new ColumnHeader();
				vHeader.Name = vColumn;
				vHeader.Tag = vType;
				vHeader.Text = vType == DataColumnType_t.eSymbol ? string.Empty : Module1.GetResourceManager().GetString(Regex.Replace(vColumn, "(?<=[a-z])(?=[A-Z])", " "));
				vHeader.Width = (int)mOptions[vPrefix + vColumn + "ColWidth"];
				vColumns.Add(vHeader);
			}
			// Symbol and name lead, so the lists' first sort (column 1) is by name.
			return vColumns.OrderBy(aColumn => (DataColumnType_t)aColumn.Tag == DataColumnType_t.eSymbol ? 0 : (DataColumnType_t)aColumn.Tag == DataColumnType_t.eName ? 1 : 2).ToArray();
		}

		private static bool TryColumnType(DataFilterType_t aFilter, string aColumn, out DataColumnType_t aType)
		{
			switch (aColumn)
			{
				case "GCCode": aType = DataColumnType_t.eCode; return true;
				case "ProfileType": aType = DataColumnType_t.eActivityProfileType; return true;
				case "Type":
					aType = aFilter == DataFilterType_t.eAll ? DataColumnType_t.eDataType : DataColumnType_t.eType;
					return true;
			}
			return Enum.TryParse("e" + aColumn, out aType);
		}

		private static string FilterPrefix(DataFilterType_t aFilter)
		{
			switch (aFilter)
			{
				case DataFilterType_t.eRoute: return "Route";
				case DataFilterType_t.eTrack: return "Track";
				case DataFilterType_t.eGeoCache: return "GeoCache";
				case DataFilterType_t.eKovl: return "Kml";
				case DataFilterType_t.eJovl: return "BirdsEye";
				case DataFilterType_t.eGeotaggedPhoto: return "GeoTaggedPhoto";
				case DataFilterType_t.eWaypoint:
				case DataFilterType_t.eAnyPoi: return "Waypoint";
				default: return "AllData";
			}
		}

		private static string SettingName(DataFilterType_t aFilter, ColumnHeader aColumn, string aSuffix)
		{
			return FilterPrefix(aFilter) + aColumn.Name + aSuffix;
		}

		private readonly ListView mList;
		private readonly FolderDataListHeaderOptions_t mOptions;
		private readonly Dictionary<DataFilterType_t, ColumnHeader[]> mColumns;
		private DataFilterType_t mFilter;
		private bool mDetails;
		private bool mShown;
	}
}
