/*
 * Carries a search over several properties, which IEntityDao.LoadDataTransferObjectsResult
 * accepts: each reflected property maps to the values to look for, and one operator says whether
 * the conditions combine with Or or And.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace SyvaRex.Server.Data.Core.SearchFilter
{
	/// <summary>
	/// Logical operator separating the search conditions within the context
	/// </summary>
	public enum SearchOperator
	{
		Or,
		And
	}

	[Serializable]
	public class AdvancedSearchContext : EventArgs
	{
		public AdvancedSearchContext(Dictionary<PropertyInfo, object[]> propertiesToSearchValuesMap, SearchOperator searchOperator)
		{
			_PropertiesToSearchValuesMap = propertiesToSearchValuesMap;
			_SearchOperator = searchOperator;
		}

		/// <summary>
		/// The constructor overwrites this empty map with its argument, so passing null leaves the
		/// map null.
		/// </summary>
		private Dictionary<PropertyInfo, object[]> _PropertiesToSearchValuesMap = new Dictionary<PropertyInfo, object[]>();
		public Dictionary<PropertyInfo, object[]> PropertiesToSearchValuesMap
		{
			get { return _PropertiesToSearchValuesMap; }
			set { _PropertiesToSearchValuesMap = value; }
		}

		private SearchOperator _SearchOperator;
		public SearchOperator SearchOperator
		{
			get { return _SearchOperator; }
			set { _SearchOperator = value; }
		}
	}
}
